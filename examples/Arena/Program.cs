// The start: builds the scene and runs frames on typed input, a line a step: <frames> <P1 keys> [<P2 keys>],
// keys from L R U D A S G J (left, right, up, down, attack, special, guard, jump) or - for none.
using System;
using System.IO;

namespace Arena
{
	public static class Program
	{
		public static void Main()
		{
			Run(Console.In, Console.Out, Console.Error);
		}

		public static void Run(TextReader a_In, TextWriter a_Out, TextWriter a_Error)
		{
			ArenaScene.Build();

			string sLine;
			while((sLine = a_In.ReadLine()) != null)
			{
				if(ArenaScene.RunLine(sLine))
					ArenaScene.Print(a_Out);
				else
					a_Error.WriteLine("cannot read '" + sLine + "': expected <frames> <P1 keys> [<P2 keys>], keys from LRUDASGJ or -");
			}
		}
	}
}
