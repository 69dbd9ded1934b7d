/*
 * Tests the PABCExtensions module. They cover messages chosen by the "locale" entry in
 * PABCSystem.__CONFIG__, slice assignment into strings with steps and from-end indices, and the
 * binary and typed-file helpers, which write to temporary files and read back. They also cover the
 * delegates returned by CreateIterable. Any test that changes the locale removes it again in
 * finally, so the other tests compare messages in the default language.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;
using Ext = PABCExtensions.PABCExtensions;

// The locale and the console are shared by all tests: they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>
	/// Holds only value-type fields, so it can be written to and read back from a typed file.
	/// </summary>
	public struct Point
	{
		public int X;
		public double Y;
	}
	
	/// <summary>
	/// The string field makes this struct a type that typed files refuse.
	/// </summary>
	public struct Named
	{
		public int Id;
		public string Name;
	}
	
	public class ExtensionsTests
	{
		public static string TempName()
		{
			// A fresh GUID name gives each test its own file, so runs do not clash over leftover
			// files.
			return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
		}
		
		[Fact]
		public void MessagesAreRussianUnlessTheLocaleIsEnglish()
		{
			// With no "locale" key in __CONFIG__, the Russian text is returned.
			Assert.Equal("Параметр step не может быть равен 0", Ext.GetTranslation(Ext.PARAMETER_STEP_MUST_BE_NOT_EQUAL_0));
			PABCSystem.PABCSystem.__CONFIG__["locale"] = "en";
			try
			{
				Assert.Equal("The step parameter must be not equal to 0", Ext.GetTranslation(Ext.PARAMETER_STEP_MUST_BE_NOT_EQUAL_0));
			}
			finally
			{
				PABCSystem.PABCSystem.__CONFIG__.Remove("locale");
			}
		}
		
		[Fact]
		public void SliceAssignmentWritesTheSlice()
		{
			string s = "abcdef";
			// From 2 to 4 replaces the 1-based positions 2 and 3 (b, c); the end index is
			// excluded.
			Ext.SystemSliceAssignment(ref s, "XY", 0, 2, 4);
			Assert.Equal("aXYdef", s);
			s = "abcdef";
			// The 0-based variant with the same bounds replaces c and d instead.
			Ext.SystemSliceAssignment0(ref s, "XY", 0, 2, 4);
			Assert.Equal("abXYef", s);
			s = "abcdef";
			// With step 2, the letters at 1-based positions 1, 3 and 5 take X, Y and Z.
			Ext.SystemSliceAssignment(ref s, "XYZ", 2, 1, 0, 2);
			Assert.Equal("XbYdZf", s);
			s = "abcdef";
			// Step -1 runs from 5 down to 4: e becomes X and d becomes Y.
			Ext.SystemSliceAssignment(ref s, "XY", 0, 5, 3, -1);
			Assert.Equal("abcYXf", s);
			PABCSystem.SystemIndex fromEnd = 3;
			fromEnd.IsInverted = true;
			s = "abcdef";
			// From 3 counted from the end of six letters, the slice starts at d and runs to the
			// end.
			Ext.SystemSliceAssignment(ref s, "XYZ", 2, fromEnd, 0);
			Assert.Equal("abcXYZ", s);
			s = "abcdef";
			Ext.SystemSliceAssignment0(ref s, "XY", 2, fromEnd, 0, 2);
			// The same from-end start with step 2 replaces d and f only.
			Assert.Equal("abcXeY", s);
		}
		
		[Fact]
		public void SliceAssignmentRefusesBadArguments()
		{
			string s = "abc";
			Assert.Equal(Ext.GetTranslation(Ext.PARAMETER_STEP_MUST_BE_NOT_EQUAL_0), Assert.Throws<ArgumentException>(() => Ext.SystemSliceAssignment(ref s, "a", 0, 1, 2, 0)).Message);
			// On "abc", a from of 4 is out of range while a to of 4 is accepted, since the end is
			// exclusive.
			Assert.Equal(Ext.GetTranslation(Ext.PARAMETER_FROM_OUT_OF_RANGE), Assert.Throws<ArgumentException>(() => Ext.SystemSliceAssignment(ref s, "", 0, 4, 4)).Message);
			Assert.Equal(Ext.GetTranslation(Ext.PARAMETER_TO_OUT_OF_RANGE), Assert.Throws<ArgumentException>(() => Ext.SystemSliceAssignment(ref s, "", 0, 1, 5)).Message);
			// From 1 to 4 selects three letters, but the value has two, so the call throws.
			Assert.Equal(Ext.GetTranslation(Ext.SLICE_SIZE_AND_RIGHT_VALUE_SIZE_MUST_BE_EQUAL), Assert.Throws<ArgumentException>(() => Ext.SystemSliceAssignment(ref s, "XY", 0, 1, 4)).Message);
			// None of the failing calls changed the string.
			Assert.Equal("abc", s);
		}
		
		[Fact]
		public void CreateBinaryEmptiesAndOpenBinaryNeedsTheFile()
		{
			string path = TempName();
			File.WriteAllText(path, "old");
			Ext.CreateBinary(path);
			Assert.Equal(0, new FileInfo(path).Length);
			File.Delete(path);
			// Once the file is deleted, OpenBinary does not create it.
			Assert.Throws<FileNotFoundException>(() => Ext.OpenBinary(path));
		}
		
		[Fact]
		public void WrittenElementsReadBackByName()
		{
			string path = TempName();
			Ext.WriteElements(path, new int[] {3, 1, 4});
			Assert.Equal(new int[] {3, 1, 4}, Ext.ReadElements<int>(path).ToArray());
			Point[] points = {new Point {X = 1, Y = 0.5}, new Point {X = -2, Y = 7.25}};
			// Writing to the same path again replaces the three ints rather than appending to
			// them.
			Ext.WriteElements(path, points);
			Assert.Equal(points, Ext.ReadElements<Point>(path).ToArray());
		}
		
		[Fact]
		public void TypedFilesSeekAndRead()
		{
			string path = TempName();
			PABCSystem.TypedFile f = Ext.CreateFileInteger(path);
			Ext.Write(f, 10, 20, 30, 40, 50, 60);
			Ext.Seek<int>(f, 0);
			Assert.Equal(10, Ext.Read<int>(f));
			Assert.Equal(Tuple.Create(20, 30), Ext.Read2<int>(f));
			// Seek counts elements, not bytes: 3 on an int file lands on 40.
			Ext.Seek<int>(f, 3);
			Assert.Equal(Tuple.Create(40, 50, 60), Ext.Read3<int>(f));
			// Elements yields the whole file even though the last read left the position at the
			// end.
			Assert.Equal(new int[] {10, 20, 30, 40, 50, 60}, Ext.Elements<int>(f).ToArray());
			f.Close();
			PABCSystem.TypedFile r = Ext.CreateFileReal(path);
			Ext.Write(r, 1.5, 2.5);
			r.Close();
			r = Ext.OpenFileReal(path);
			// Seek returns the file, so the read chains onto it; index 1 is the second double.
			Assert.Equal(2.5, Ext.Read<double>(Ext.Seek<double>(r, 1)));
			r.Close();
		}
		
		[Fact]
		public void TypedFilesRefuseReferenceElements()
		{
			string message = Ext.GetTranslation(Ext.BAD_TYPE_IN_TYPED_FILE);
			Assert.Equal(message, Assert.Throws<SystemException>(() => Ext.CreateFile<string>(TempName())).Message);
			// The path does not exist, yet the type error comes rather than a missing-file error,
			// so the type is checked before any opening.
			Assert.Equal(message, Assert.Throws<SystemException>(() => Ext.OpenFile<Named>(TempName())).Message);
		}
		
		[Fact]
		public void CreateIterableCallsTheProcedureNTimes()
		{
			int calls = 0;
			Ext.CreateIterable(() => calls++, 3)();
			Assert.Equal(3, calls);
			// The count goes from 3 to 5, so the arguments work in either order.
			Ext.CreateIterable(2, () => calls++)();
			Assert.Equal(5, calls);
		}
	}
}
