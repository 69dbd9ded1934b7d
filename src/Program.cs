/*
 * Runs an interactive console tool: Main first requires a non-empty master password, then reads
 * commands and dispatches them until "exit" or the end of input. Every prompt goes through Ask,
 * which sets the shared Ended flag when Console.ReadLine returns null, and both loops in Main
 * check that flag. Crypt passes its inputs to CipherTools through that class's static fields. It
 * then writes the result through the PABCSystem text-file calls in the order Assign, Rewrite,
 * Writeln, Close.
 */
using System;

namespace Passwords
{
	public class Program
	{
		public const string Commands = "Commands: generate, check, keygen, encode, decode, master, exit";
		/// <summary>
		/// Set only by Ask at end of input; Main clears it first so Main can run again in the same
		/// process.
		/// </summary>
		public static bool Ended;
		
		public static string Ask(string prompt)
		{
			Console.Write(prompt);
			string Result = Console.ReadLine();
			// Null means the input has ended; returning "" spares callers a null check, and the
			// loops stop on Ended.
			if (Result == null)
			{
				Ended = true;
				Result = "";
			}
			return Result;
		}
		
		public static void Generate()
		{
			int n;
			if (!int.TryParse(Ask("Length: "), out n))
			{
				Console.WriteLine("The length must be a whole number.");
			}
			else
			{
				// Only an exact lowercase "y" turns an option on; "Y" or "yes" counts as no.
				bool specials = Ask("Special characters (y/n): ") == "y";
				bool capitals = Ask("Capital letters (y/n): ") == "y";
				bool digits = Ask("Digits (y/n): ") == "y";
				Console.WriteLine(Pass.Pass.generate(n, specials, capitals, digits));
			}
		}
		
		public static void Check()
		{
			string s = Ask("Password: ");
			Console.WriteLine("Strength: " + Pass.Pass.check(s) + " of 5");
			if (Pass.Pass.IsEasyPassword(s))
			{
				Console.WriteLine("This password is in the list of easy passwords.");
			}
		}
		
		public static void Crypt(string command)
		{
			Cipher.CipherTools.Operation = command;
			Cipher.CipherTools.Text = Ask("Text: ");
			Cipher.CipherTools.key = Ask("Key (empty for a new one): ");
			// A new key is printed so the text can be decoded later with it.
			if (Cipher.CipherTools.key == "")
			{
				Cipher.CipherTools.key = Cipher.CipherTools.keygen();
				Console.WriteLine("Key: " + Cipher.CipherTools.key);
			}
			// A typed key of any other length stops here, before the output-file prompt, so no
			// file is written.
			if (PABCSystem.PABCSystem.Length(Cipher.CipherTools.key) != 20)
			{
				Console.WriteLine("The key must be 20 letters long.");
				return;
			}
			Cipher.CipherTools.name = Ask("Output file (empty for none): ");
			string line;
			// Any operation other than "encode" decodes; Main only passes "encode" or "decode".
			if (Cipher.CipherTools.Operation == "encode")
			{
				line = Cipher.CipherTools.Encode(Cipher.CipherTools.Text, Cipher.CipherTools.key);
			}
			else
			{
				line = Cipher.CipherTools.decode(Cipher.CipherTools.Text, Cipher.CipherTools.key);
			}
			Console.WriteLine(line);
			if (Cipher.CipherTools.name != "")
			{
				// Rewrite creates the file or empties an existing one, so a second run to the same
				// name replaces the earlier line.
				PABCSystem.PABCSystem.Assign(Cipher.CipherTools.OutputFile, Cipher.CipherTools.name);
				PABCSystem.PABCSystem.Rewrite(Cipher.CipherTools.OutputFile);
				PABCSystem.PABCSystem.Writeln(Cipher.CipherTools.OutputFile, line);
				PABCSystem.PABCSystem.Close(Cipher.CipherTools.OutputFile);
			}
		}
		
		public static void ChangeMaster()
		{
			// The comparison is exact and case-sensitive; on a mismatch no prompt for a new
			// password is shown.
			if (Ask("Current master password: ") != masterpw.masterpw.master)
			{
				Console.WriteLine("Wrong master password: nothing changed.");
			}
			else
			{
				Masterchange.Masterchange.newpass = Ask("New master password: ");
				masterpw.masterpw.master = Masterchange.Masterchange.newpass;
				Console.WriteLine("Master password changed.");
			}
		}
		
		public static void Main()
		{
			PABCExtensions.PABCExtensions.__InitModule__();
			Ended = false;
			// End of input also ends this loop, leaving the master password unset.
			while (!masterpw.masterpw.IsMasterSet && !Ended)
			{
				string s = Ask("Set the master password: ");
				if (s == "")
				{
					Console.WriteLine("The master password cannot be empty.");
				}
				else
				{
					masterpw.masterpw.master = s;
					masterpw.masterpw.IsMasterSet = true;
				}
			}
			Console.WriteLine(Commands);
			// If input ended during the master prompt, Ended is already true and the command loop
			// is skipped.
			string command = Ask("> ");
			while (!Ended && command != "exit")
			{
				switch (command)
				{
					case "generate": Generate(); break;
					case "check": Check(); break;
					case "keygen": Console.WriteLine(Cipher.CipherTools.keygen()); break;
					case "encode": Crypt(command); break;
					case "decode": Crypt(command); break;
					case "master": ChangeMaster(); break;
					// An empty line or an unknown word reprints the command list.
					default: Console.WriteLine(Commands); break;
				}
				command = Ask("> ");
			}
		}
	}
}
