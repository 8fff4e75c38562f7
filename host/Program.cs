using System;
using System.IO;

namespace Host
{
	/// <summary>The start: `dotnet run --project host [-- SAVE_FOLDER]`, then one command a line on standard input.</summary>
	public static class Program
	{
		public static int Main(string[] args)
		{
			string save = args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "save");
			var session = new Session(save);
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#")) continue;
				Console.WriteLine("> " + line.Trim());
				try
				{
					if (!session.Run(line)) return 0;
				}
				catch (Exception e) when (e is ArgumentException || e is FormatException)
				{
					Console.WriteLine("? " + e.Message);
				}
			}
			session.Run("quit");
			return 0;
		}
	}
}
