// The start: EvleRia as Unity would start it, with the first scene "intro", then one command a line from standard input.
public static class Program
{
	public static void Main()
	{
		Host.Start("playerprefs.txt");
		Host.Run(System.Console.In);
	}
}
