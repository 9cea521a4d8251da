using System;
using System.Collections.Generic;
using System.Linq;

namespace Unclassified
{
	/// <summary>
	/// Reads options from the process's command line. An option is given as -x or --name, and
	/// one that has a value takes the next argument as its value.
	/// </summary>
	public class CommandLineParser
	{
		private class Option
		{
			public string ShortName;
			public string LongName;
			public bool HasValue;
		}

		private readonly string[] args;
		private readonly List<Option> options = new List<Option>();

		public CommandLineParser()
			: this(Environment.GetCommandLineArgs().Skip(1).ToArray())
		{
		}

		internal CommandLineParser(string[] args)
		{
			this.args = args;
		}

		public void AddKnownOption(string shortName, string longName, bool hasValue)
		{
			options.Add(new Option { ShortName = shortName, LongName = longName, HasValue = hasValue });
		}

		public bool IsOptionSet(string name)
		{
			return FindArgument(name) >= 0;
		}

		/// <summary>
		/// Returns the option's value, or null if the option is not set or has no value after it.
		/// </summary>
		public string GetOptionValue(string name)
		{
			int index = FindArgument(name);
			Option option = FindOption(name);
			if (index < 0 || option == null || !option.HasValue || index + 1 >= args.Length)
				return null;
			return args[index + 1];
		}

		private Option FindOption(string name)
		{
			return options.FirstOrDefault(o => o.ShortName == name || o.LongName == name);
		}

		private int FindArgument(string name)
		{
			for (int i = 0; i < args.Length; i++)
			{
				Option option = options.FirstOrDefault(o => args[i] == "-" + o.ShortName || args[i] == "--" + o.LongName);
				if (option == null)
					continue;
				if (option.ShortName == name || option.LongName == name)
					return i;
				if (option.HasValue)
					i++;   // the value of another option
			}
			return -1;
		}
	}
}
