using System;
using StandIn;

namespace Host
{
	/// <summary>The start: sets up the stand-in engine and steps it.</summary>
	public static class Program
	{
		public static int Main(string[] args)
		{
			Engine.Step();
			Console.WriteLine("engine started");
			return 0;
		}
	}
}
