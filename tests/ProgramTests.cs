/*
 * Drives Program.Main end to end, feeding scripted console input and capturing its output. Run
 * clears masterpw.IsMasterSet, so every script starts at the master-password prompt; that is why
 * most scripts begin with "m". A script without "exit" stops at the end of its input.
 */
using System;
using System.IO;
using Xunit;

namespace Tests
{
	public class ProgramTests
	{
		public static string Run(string input)
		{
			TextWriter console = Console.Out;
			StringWriter output = new StringWriter();
			masterpw.masterpw.IsMasterSet = false;
			// Input is left redirected; the next Run replaces it.
			Console.SetIn(new StringReader(input));
			Console.SetOut(output);
			try
			{
				Passwords.Program.Main();
			}
			finally
			{
				Console.SetOut(console);
			}
			return output.ToString();
		}
		
		[Fact]
		public void MasterPasswordIsSetAndChanged()
		{
			// The empty line is refused, "first" is set, "wrong" fails the check, and "first" then
			// allows the change to "second".
			string output = Run("\nfirst\nmaster\nwrong\nmaster\nfirst\nsecond\nexit\n");
			Assert.Contains("The master password cannot be empty.", output);
			Assert.Contains("Wrong master password: nothing changed.", output);
			Assert.Contains("Master password changed.", output);
			Assert.Equal("second", masterpw.masterpw.master);
			Assert.Equal("second", Masterchange.Masterchange.newpass);
		}
		
		[Fact]
		public void GenerateMakesAPasswordOfTheLength()
		{
			string output = Run("m\ngenerate\nten\ngenerate\n12\nn\nn\nn\nexit\n");
			Assert.Contains("The length must be a whole number.", output);
			// Three "n" answers leave only lowercase letters, and the 12 letters follow the last
			// prompt directly.
			Assert.Matches(@"Digits \(y/n\): [a-z]{12}\n", output);
		}
		
		[Fact]
		public void CheckScoresAndFindsEasyPasswords()
		{
			string output = Run("m\ncheck\n123456\ncheck\nLong_Pass1234\n");
			// With no "exit", the run ends at end of input, so the output finishes on a bare
			// prompt.
			Assert.Contains("Strength: 1 of 5\nThis password is in the list of easy passwords.\n> Password: Strength: 5 of 5\n>", output);
		}
		
		[Fact]
		public void KeygenPrintsAKey()
		{
			Assert.Matches(@"> [a-z]{20}\n", Run("m\nkeygen\nexit\n"));
		}
		
		[Fact]
		public void EncodedTextDecodesBackAndIsWritten()
		{
			string key = "qazwsxedcrfvtgbyhnuj";
			string file = ExtensionsTests.TempName();
			// The key "short" is refused before the file prompt, so the next line is read as a
			// command.
			string output = Run("m\nencode\nHello, Мир!\nshort\nencode\nHello, Мир!\n" + key + "\n" + file + "\nexit\n");
			Assert.Contains("The key must be 20 letters long.", output);
			string encoded = File.ReadAllText(file).TrimEnd('\n');
			Assert.NotEqual("Hello, Мир!", encoded);
			Assert.Contains(": " + encoded + "\n", output);
			// The first decode gets an empty key, so a new one is printed, and an empty file name;
			// only the second decode writes the file.
			output = Run("m\ndecode\n" + encoded + "\n\n\ndecode\n" + encoded + "\n" + key + "\n" + file + "\n");
			Assert.Matches(@"Key: [a-z]{20}\n", output);
			Assert.Equal("Hello, Мир!\n", File.ReadAllText(file));
		}
	}
}
