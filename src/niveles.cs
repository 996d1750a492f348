// Stand-in for the level set, which is missing from this source: the original 2040 designs can't be had.
// Ten real levels are written out below, each board with its shortest solution (from one move up to
// ten, found by a breadth-first search), and level numbers 1 to 2040 take them in turn: level n uses
// entry (n-1) modulo the list's length.
public class niveles
{
	private static System.String[] lista = new System.String[]{
		"000000000000553000003000000000000000", "14,6",
		"300000303400553400000400110000000000", "9,12,8,-6",
		"000000011000554304004304004004000000", "14,6,17,6,15,-12",
		"000004022204550004004000004000004222", "12,3,20,-6,33,-1,5,18",
		"000000300000305540000440000440000411", "14,-1,21,-6,34,-3,16,6,15,6",
		"004000004030554030000113222303000300", "10,-6,23,-18,21,-3,27,-24,24,3,2,18",
		"000400011440055440114040004110004000", "13,-1,7,-1,20,-12,27,-3,8,12,10,12,3,18",
		"001144000344055344011000303110303000", "13,-1,5,18,19,-1,2,-2,9,-6,26,-24,27,-1,4,18",
		"002223001103553300003304033004033114", "5,6,8,-2,15,6,2,1,14,-12,12,3,2,6,3,-1,11,-6",
		"222000004000554000114034222034002224", "23,-12,32,1,22,-18,24,3,8,12,12,3,20,-12,27,-1,33,-1,11,12"
	};

	public static System.String[] nivel = new System.String[4080];

	static niveles()
	{
		for (int i = 0; (i < nivel.Length); i++)
		{
			nivel[i] = lista[(i % lista.Length)];
		}
	}
}
