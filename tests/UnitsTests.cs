/*
 * Unit tests for CipherTools and Pass. They cover the letter-shifting cipher on Latin and Cyrillic
 * text, the shape of keygen keys, the password score and generator, and the ModPositive and
 * factorial helpers at their edge values.
 */
using System.Linq;
using System.Threading.Tasks;
using Xunit;
using Cipher;

namespace Tests
{
	public class UnitsTests
	{
		[Fact]
		public void EncodeShiftsEachAlphabetAndDecodeUndoesIt()
		{
			string forward = string.Concat(Enumerable.Repeat("bc", 10));
			string backward = string.Concat(Enumerable.Repeat("ac", 10));
			// A key of repeated "bc" moves every Latin and Cyrillic letter three places forward,
			// wrapping within its alphabet (X to A, Э to А); comma, space and dot stay unchanged.
			Assert.Equal("def ABC где АБВ -29, .", CipherTools.Encode("abc XYZ абв ЭЮЯ 10_, .", forward));
			// A repeated "ac" moves the letters three places back instead.
			Assert.Equal("xyz UVW эюя ЪЫЬ !?№, .", CipherTools.Encode("abc XYZ абв ЭЮЯ 10_, .", backward));
			string text = "Pa$$w0rd Пароль ёЁ zZяЯ №?!{} ordinary text, longer than ten";
			string key = CipherTools.keygen();
			// The text is longer than the key and includes ё and symbols, yet a random key still
			// decodes it exactly.
			Assert.Equal(text, CipherTools.decode(CipherTools.Encode(text, key), key));
		}
		
		[Fact]
		public void KeygenPutsAnOddLetterSecond()
		{
			for (int i = 1; i <= 20; i++)
			{
				string key = CipherTools.keygen();
				// Even positions may hold any lowercase letter, odd positions only one of ten
				// letters.
				Assert.Matches("^([a-z][acegikmoqs]){10}$", key);
			}
		}
		
		[Fact]
		public void CheckScoresEachRule()
		{
			Assert.Equal(0, Pass.Pass.check(""));
			// Ten spaces, or a single character of any one kind, scores 1; ten characters with
			// every kind score 5.
			Assert.Equal(1, Pass.Pass.check("          "));
			Assert.Equal(1, Pass.Pass.check("№"));
			Assert.Equal(1, Pass.Pass.check("x"));
			Assert.Equal(1, Pass.Pass.check("X"));
			Assert.Equal(1, Pass.Pass.check("0"));
			Assert.Equal(5, Pass.Pass.check("aB3!aaaaaa"));
		}
		
		[Fact]
		public void GenerateBringsTheKindsAsked()
		{
			Assert.Matches("^[a-z]{30}$", Pass.Pass.generate(30, false, false, false));
			string pw = Pass.Pass.generate(30, true, true, true);
			Assert.Equal(30, pw.Length);
			// Thirty characters with every kind give one to three specials, exactly 10 capitals
			// and 6 digits.
			Assert.InRange(pw.Count(c => Pass.Pass.SpecialCharacters.Contains(c)), 1, 3);
			Assert.Equal(10, pw.Count(c => Pass.Pass.cap.Contains(c)));
			Assert.Equal(6, pw.Count(c => Pass.Pass.num.Contains(c)));
			// Runs on a task with a 10-second wait, so a generator that never returns fails the
			// test instead of hanging it.
			Task<string> two = Task.Run(() => Pass.Pass.generate(2, true, true, true));
			Assert.True(two.Wait(10000));
			Assert.Equal(1, two.Result.Count(c => Pass.Pass.cap.Contains(c)));
			Assert.Equal("", Pass.Pass.generate(0, true, false, false));
		}
		
		[Fact]
		public void ModPositiveAndFactorialAtTheirEdges()
		{
			// Results lie in 1 to m: 0 and -26 give 26, not 0.
			Assert.Equal(26, CipherTools.ModPositive(0, 26));
			Assert.Equal(26, CipherTools.ModPositive(-26, 26));
			Assert.Equal(25, CipherTools.ModPositive(-1, 26));
			Assert.Equal(1, CipherTools.ModPositive(27, 26));
			Assert.Equal(1L, Pass.Pass.factorial(0));
			Assert.Equal(1L, Pass.Pass.factorial(1));
			// 20 is the largest argument whose factorial fits in a long.
			Assert.Equal(2432902008176640000L, Pass.Pass.factorial(20));
		}
	}
}
