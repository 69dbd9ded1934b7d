/*
 * Provides runtime helpers for a Pascal-style system library, plus a small text cipher and
 * password tool. PABCExtensions turns bilingual error messages into one language. It checks and
 * applies stepped slice assignment to strings, and it opens or creates binary and typed files;
 * typed files reject element types that hold references before the file is reset or rewritten.
 * Typed files can be read lazily through two IEnumerable wrappers, and CreateIterable wraps a
 * delegate so that one call runs it n times. CipherTools builds 20-letter keys from a
 * cryptographic random source and shifts each character forward or backward within its alphabet,
 * and decode reverses Encode. Pass scores passwords, looks them up in a word-list file and builds
 * random ones by overwriting lowercase letters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;

using System.Runtime.CompilerServices;
namespace PABCExtensions
{
	/// <summary>
	/// Static helper class; its methods depend on PABCSystem for configuration, file records and
	/// string element assignment.
	/// </summary>
	[PABCExtensionsAttribute]
	public class PABCExtensions
	{
		/// <summary>
		/// Each message holds two texts joined by "!!": the Russian text first, then the English
		/// one. GetTranslation splits on that marker, so the marker must not appear inside either
		/// text.
		/// </summary>
		public const string BAD_TYPE_IN_TYPED_FILE = "Для типизированных файлов нельзя указывать тип элементов, являющийся ссылочным или содержащий ссылочные поля!!Typed file cannot contain elements that are references or contains fields-references";
		public const string PARAMETER_STEP_MUST_BE_NOT_EQUAL_0 = "Параметр step не может быть равен 0!!The step parameter must be not equal to 0";
		public const string PARAMETER_FROM_OUT_OF_RANGE = "Параметр from за пределами диапазона!!The from parameter out of bounds";
		public const string PARAMETER_TO_OUT_OF_RANGE = "Параметр to за пределами диапазона!!The to parameter out of bounds";
		public const string SLICE_SIZE_AND_RIGHT_VALUE_SIZE_MUST_BE_EQUAL = "Размеры среза и присваиваемого выражения должны быть равны!!Slice size and assigned expression size must be equal";
		/// <summary>
		/// Guards __InitModule__ so the system library is initialised only once per process.
		/// </summary>
		public static bool __initialized = false;
		
		/// <summary>
		/// Has an empty body, so calling it has no effect.
		/// </summary>
		public static void EmptyHook()
		{}
		
		/// <summary>
		/// Reads the "locale" entry from the shared PABCSystem configuration and falls back to "ru"
		/// when the key is absent. A stored value that is not a string becomes null through the
		/// as-cast.
		/// </summary>
		public static string GetCurrentLocale()
		{
			string Result = "";
			object value;
			if (PABCSystem.PABCSystem.__CONFIG__.TryGetValue("locale", out value))
			{
				Result = (value as string);
			}
			else
			{
				Result = "ru";
			}
			return Result;
		}
		
		/// <summary>
		/// Picks the English half only when the locale is exactly "en" and the message contains
		/// "!!". Otherwise it returns the first half, which is the whole message when there is no
		/// marker.
		/// </summary>
		public static string GetTranslation(string message)
		{
			string Result = "";
			string locale = GetCurrentLocale();
			string[] msgs = message.Split(new string[] {
			"!!"}, StringSplitOptions.None);
			if (locale == "en" && msgs.Length > 1)
			{
				Result = msgs[1];
			}
			else
			{
				Result = msgs[0];
			}
			return Result;
		}
		
		/// <summary>
		/// Fills in omitted slice bounds. Situation 1 means from is missing, 2 means to is missing,
		/// and 3 means both are missing. With a positive step the slice runs from 0 up to Len
		/// (exclusive); with a negative step it runs from Len-1 down to -1 (exclusive). Situation 0
		/// leaves both bounds unchanged.
		/// </summary>
		public static void CorrectFromTo(int situation, int Len, ref int from, ref int to, int step)
		{
			if (step > 0)
			{
				switch (situation)
				{
					case 1: 
					{
						from = 0;
						break;
					}
					case 2: 
					{
						to = Len;
						break;
					}
					case 3: 
					{
						from = 0;
						to = Len;
						break;
					}
				}
			}
			else
			{
				switch (situation)
				{
					case 1: 
					{
						from = Len - 1;
						break;
					}
					case 2: 
					{
						to = -1;
						break;
					}
					case 3: 
					{
						from = Len - 1;
						to = -1;
						break;
					}
				}
			}
		}
		
		/// <summary>
		/// Validates only the bounds the caller supplied, then computes how many elements the
		/// stepped slice covers. Here to is exclusive. For Len=10, from=2, to=7 and step=2: diff=5
		/// and (5-1)/2+1=3, giving indices 2, 4 and 6. With from=7, to=2 and step=-2, the same
		/// count gives 7, 5 and 3.
		/// </summary>
		public static int CheckAndCorrectFromToAndCalcCountForSystemSlice(int situation, int Len,  ref int from, ref int to, int step)
		{
			int Result = default(int);
			if (step == 0)
			{
				throw new ArgumentException(GetTranslation(PARAMETER_STEP_MUST_BE_NOT_EQUAL_0));
			}
			// An explicit from must be a real index in 0..Len-1.
			if ((situation == 0 || situation == 2))
			{
				if ((from < 0 || from > Len - 1))
				{
					throw new ArgumentException(GetTranslation(PARAMETER_FROM_OUT_OF_RANGE));
				}
			}
			// An explicit to may be one past either end (-1 or Len), because it is exclusive.
			if ((situation == 0 || situation == 1))
			{
				if ((to < -1 || to > Len))
				{
					throw new ArgumentException(GetTranslation(PARAMETER_TO_OUT_OF_RANGE));
				}
			}
			CorrectFromTo(situation, Len, ref from, ref to, step);
			int count;
			if (step > 0)
			{
				int diff;
				diff = to - from;
				// When to is not beyond from in the step's direction, the slice is empty, so the
				// count is 0 rather than a negative number.
				if (!(diff > 0))
				{
					count = 0;
				}
				else
				{
					count = (diff - 1) / step + 1;
				}
			}
			else
			{
				int diff;
				diff = from - to;
				if (!(diff > 0))
				{
					count = 0;
				}
				else
				{
					count = (diff - 1) / -step + 1;
				}
			}
			Result = count;
			return Result;
		}
		
		/// <summary>
		/// Converts both indices to 0-based by subtracting baseIndex, checks that the replacement
		/// length equals the slice count, then writes rightValue into the string character by
		/// character. For Self="abcdef", 1-based from=2, to=5 and step=1: the 0-based range 1..4
		/// has count 3, so "XYZ" produces "aXYZef".
		/// </summary>
		public static void SystemSliceAssignmentStringImpl(ref string Self, string rightValue, int situation, PABCSystem.SystemIndex from, PABCSystem.SystemIndex to, int step, int baseIndex=1)
		{
			from.IndexValue = from.IndexValue - baseIndex;
			to.IndexValue = to.IndexValue - baseIndex;
			int fromIndex = from.IndexValue;
			int toIndex = to.IndexValue;
			int rightValueCount = CheckAndCorrectFromToAndCalcCountForSystemSlice(situation, Self.Count(), ref fromIndex, ref toIndex, step);
			// A length mismatch throws before any character is written, so Self stays unchanged on
			// failure.
			if (!(rightValueCount == rightValue.Length))
			{
				throw new ArgumentException(GetTranslation(SLICE_SIZE_AND_RIGHT_VALUE_SIZE_MUST_BE_EQUAL));
			}
			// i is kept one above the 0-based position, so i-1 is the index written and each pass
			// advances it by step.
			int i = fromIndex + 1;
			for (int j = 1; j <= rightValueCount; j++)
			{
				PABCSystem.PABCSystem.StringDefaultPropertySet(ref Self, i - 1, rightValue[j - 1]);
				i += step;
			}
		}
		
		public static void SystemSliceAssignment(ref string Self, string rightValue, int situation, int from, int to, int step=1)
		{
			SystemSliceAssignmentStringImpl(ref Self, rightValue, situation, from, to, step, 1);
		}
		
		/// <summary>
		/// Resolves from-end indices against the 1-based layout: for a string of length 6, ^1
		/// becomes 6-1+1=6, the last character.
		/// </summary>
		public static void SystemSliceAssignment(ref string Self, string rightValue, int situation, PABCSystem.SystemIndex from, PABCSystem.SystemIndex to, int step=1)
		{
			if (from.IsInverted)
			{
				from.IndexValue = Self.Length - from.IndexValue + 1;
			}
			if (to.IsInverted)
			{
				to.IndexValue = Self.Length - to.IndexValue + 1;
			}
			SystemSliceAssignmentStringImpl(ref Self, rightValue, situation, from, to, step, 1);
		}
		
		public static void SystemSliceAssignment0(ref string Self, string rightValue, int situation, int from, int to, int step=1)
		{
			SystemSliceAssignmentStringImpl(ref Self, rightValue, situation, from, to, step, 0);
		}
		
		/// <summary>
		/// Resolves from-end indices for 0-based slicing: for length 6, ^1 becomes 6-1=5, the last
		/// character.
		/// </summary>
		public static void SystemSliceAssignment0(ref string Self, string rightValue, int situation, PABCSystem.SystemIndex from, PABCSystem.SystemIndex to, int step=1)
		{
			if (from.IsInverted)
			{
				from.IndexValue = Self.Length - from.IndexValue;
			}
			if (to.IsInverted)
			{
				to.IndexValue = Self.Length - to.IndexValue;
			}
			SystemSliceAssignmentStringImpl(ref Self, rightValue, situation, from, to, step, 0);
		}
		
		/// <summary>
		/// The binary-file helpers initialise a fresh record, then open it for reading with Reset
		/// or for writing with Rewrite. The encoding overloads pass the given Encoding to those
		/// calls.
		/// </summary>
		public static PABCSystem.BinaryFile OpenBinary(string fname)
		{
			PABCSystem.BinaryFile Result = default(PABCSystem.BinaryFile);
			PABCSystem.PABCSystem.BinaryFileInit(ref Result);
			PABCSystem.PABCSystem.Reset(Result, fname);
			return Result;
		}
		
		public static PABCSystem.BinaryFile CreateBinary(string fname)
		{
			PABCSystem.BinaryFile Result = default(PABCSystem.BinaryFile);
			PABCSystem.PABCSystem.BinaryFileInit(ref Result);
			PABCSystem.PABCSystem.Rewrite(Result, fname);
			return Result;
		}
		
		public static PABCSystem.BinaryFile OpenBinary(string fname, Encoding en)
		{
			PABCSystem.BinaryFile Result = default(PABCSystem.BinaryFile);
			PABCSystem.PABCSystem.BinaryFileInit(ref Result);
			PABCSystem.PABCSystem.Reset(Result, fname, en);
			return Result;
		}
		
		public static PABCSystem.BinaryFile CreateBinary(string fname, Encoding en)
		{
			PABCSystem.BinaryFile Result = default(PABCSystem.BinaryFile);
			PABCSystem.PABCSystem.BinaryFileInit(ref Result);
			PABCSystem.PABCSystem.Rewrite(Result, fname, en);
			return Result;
		}
		
		/// <summary>
		/// Decides recursively whether a type can only be stored as raw values. Primitive types
		/// give false. A value type gives true if any instance field, public or not, contains a
		/// reference. Any other type (classes, strings, arrays) gives true. A struct of int and
		/// double gives false; a struct holding a string gives true.
		/// </summary>
		public static bool ContainsReferenceTypes(System.Type t)
		{
			bool Result = default(bool);
			if (t.IsPrimitive)
			{
				Result = false;
			}
			else
			{
				if (t.IsValueType)
				{
					var fields =  t.GetFields(System.Reflection.BindingFlags.GetField | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
					Result = fields.Any<System.Reflection.FieldInfo>(ContainsReferenceFieldType);
				}
				else
				{
					Result = true;
				}
			}
			return Result;
		}
		
		public static bool ContainsReferenceFieldType(System.Reflection.FieldInfo a)
		{
			bool Result = default(bool);
			Result = ContainsReferenceTypes(a.FieldType);
			return Result;
		}
		
		/// <summary>
		/// The reference check runs before Reset, so a rejected element type throws without opening
		/// the file.
		/// </summary>
		public static PABCSystem.TypedFile OpenFile<T>(string fname)
		{
			PABCSystem.TypedFile Result = default(PABCSystem.TypedFile);
			PABCSystem.PABCSystem.TypedFileInit(ref Result, typeof(T));
			if (ContainsReferenceTypes(typeof(T)))
			{
				throw new SystemException(GetTranslation(BAD_TYPE_IN_TYPED_FILE));
			}
			PABCSystem.PABCSystem.Reset(Result, fname);
			return Result;
		}
		
		/// <summary>
		/// The check comes before Rewrite, so a rejected element type throws before the file is
		/// rewritten.
		/// </summary>
		public static PABCSystem.TypedFile CreateFile<T>(string fname)
		{
			PABCSystem.TypedFile Result = default(PABCSystem.TypedFile);
			PABCSystem.PABCSystem.TypedFileInit(ref Result, typeof(T));
			PABCSystem.TypedFile f = default(PABCSystem.TypedFile);
			PABCSystem.PABCSystem.TypedFileInit(ref f, typeof(T));
			if (ContainsReferenceTypes(typeof(T)))
			{
				throw new SystemException(GetTranslation(BAD_TYPE_IN_TYPED_FILE));
			}
			PABCSystem.PABCSystem.Rewrite(f, fname);
			Result = f;
			return Result;
		}
		
		public static PABCSystem.TypedFile OpenFile<T>(string fname, Encoding en)
		{
			PABCSystem.TypedFile Result = default(PABCSystem.TypedFile);
			PABCSystem.PABCSystem.TypedFileInit(ref Result, typeof(T));
			if (ContainsReferenceTypes(typeof(T)))
			{
				throw new SystemException(GetTranslation(BAD_TYPE_IN_TYPED_FILE));
			}
			PABCSystem.PABCSystem.Reset(Result, fname, en);
			return Result;
		}
		
		public static PABCSystem.TypedFile CreateFile<T>(string fname, Encoding en)
		{
			PABCSystem.TypedFile Result = default(PABCSystem.TypedFile);
			PABCSystem.PABCSystem.TypedFileInit(ref Result, typeof(T));
			PABCSystem.TypedFile f = default(PABCSystem.TypedFile);
			PABCSystem.PABCSystem.TypedFileInit(ref f, typeof(T));
			if (ContainsReferenceTypes(typeof(T)))
			{
				throw new SystemException(GetTranslation(BAD_TYPE_IN_TYPED_FILE));
			}
			PABCSystem.PABCSystem.Rewrite(f, fname, en);
			Result = f;
			return Result;
		}
		
		/// <summary>
		/// These int and double shortcuts delegate to the generic OpenFile or CreateFile, whose
		/// return value replaces the record initialised here.
		/// </summary>
		public static PABCSystem.TypedFile OpenFileInteger(string fname)
		{
			PABCSystem.TypedFile Result = default(PABCSystem.TypedFile);
			PABCSystem.PABCSystem.TypedFileInit(ref Result, typeof(int));
			Result = OpenFile<int>(fname);
			return Result;
		}
		
		public static PABCSystem.TypedFile OpenFileReal(string fname)
		{
			PABCSystem.TypedFile Result = default(PABCSystem.TypedFile);
			PABCSystem.PABCSystem.TypedFileInit(ref Result, typeof(double));
			Result = OpenFile<double>(fname);
			return Result;
		}
		
		public static PABCSystem.TypedFile CreateFileInteger(string fname)
		{
			PABCSystem.TypedFile Result = default(PABCSystem.TypedFile);
			PABCSystem.PABCSystem.TypedFileInit(ref Result, typeof(int));
			Result = CreateFile<int>(fname);
			return Result;
		}
		
		public static PABCSystem.TypedFile CreateFileReal(string fname)
		{
			PABCSystem.TypedFile Result = default(PABCSystem.TypedFile);
			PABCSystem.PABCSystem.TypedFileInit(ref Result, typeof(double));
			Result = CreateFile<double>(fname);
			return Result;
		}
		
		/// <summary>
		/// Creates the file for T, writes the sequence's elements in order and closes the file once
		/// the enumeration finishes.
		/// </summary>
		public static void WriteElements<T>(string fname, IEnumerable<T> ss)
		{
			PABCSystem.TypedFile f = CreateFile<T>(fname);
			foreach (T x in ss)
			{
				f.Write(new object[]{x});
			}
			f.Close();
		}
		
		/// <summary>
		/// Moves the file position to element n and returns the same file, so the result can be
		/// chained into a Read call.
		/// </summary>
		public static PABCSystem.TypedFile Seek<T>(PABCSystem.TypedFile Self, long n)
		{
			PABCSystem.TypedFile Result = default(PABCSystem.TypedFile);
			PABCSystem.PABCSystem.TypedFileInit(ref Result, typeof(T));
			PABCSystem.PABCSystem.Seek(Self, n);
			Result = Self;
			return Result;
		}
		
		public static T Read<T>(PABCSystem.TypedFile Self)
		{
			T Result = default(T);
			Result = (T)PABCSystem.PABCSystem.TypedFileRead(Self);
			return Result;
		}
		
		/// <summary>
		/// Reads two consecutive elements in file order; Read3 does the same with three.
		/// </summary>
		public static Tuple<T, T> Read2<T>(PABCSystem.TypedFile Self)
		{
			Tuple<T, T> Result = default(Tuple<T, T>);
			T x = (T)PABCSystem.PABCSystem.TypedFileRead(Self);
			T y = (T)PABCSystem.PABCSystem.TypedFileRead(Self);
			Result = Tuple.Create<T, T>(x, y);
			return Result;
		}
		
		public static Tuple<T, T, T> Read3<T>(PABCSystem.TypedFile Self)
		{
			Tuple<T, T, T> Result = default(Tuple<T, T, T>);
			T x = (T)PABCSystem.PABCSystem.TypedFileRead(Self);
			T y = (T)PABCSystem.PABCSystem.TypedFileRead(Self);
			T z = (T)PABCSystem.PABCSystem.TypedFileRead(Self);
			Result = Tuple.Create<T, T, T>(x, y, z);
			return Result;
		}
		
		/// <summary>
		/// Returns a lazy sequence that reads from the file's current position until Eof. It does
		/// not rewind, so elements already read are skipped.
		/// </summary>
		public static IEnumerable<T> ReadElements<T>(PABCSystem.TypedFile Self)
		{
			IEnumerable<T> Result = new FileElementSequence<T>()
			{
				File = Self
			};
			return Result;
		}
		
		/// <summary>
		/// Rewinds as soon as this method is called, not when the sequence is enumerated, so the
		/// later enumeration starts at the first element.
		/// </summary>
		public static IEnumerable<T> Elements<T>(PABCSystem.TypedFile Self)
		{
			PABCSystem.PABCSystem.Reset(Self);
			IEnumerable<T> Result = ReadElements<T>(Self);
			return Result;
		}
		
		/// <summary>
		/// Returns a sequence that opens the named file anew for each enumeration, so it can be
		/// enumerated more than once.
		/// </summary>
		public static IEnumerable<T> ReadElements<T>(string fname)
		{
			IEnumerable<T> Result = new FileNameSequence<T>()
			{
				FileName = fname
			};
			return Result;
		}
		
		/// <summary>
		/// Writes each value as a separate element, in argument order.
		/// </summary>
		public static void Write<T>(PABCSystem.TypedFile Self, params T[] vals)
		{
			foreach (T val in vals)
			{
				PABCSystem.PABCSystem.Write(Self, new object[]{val});
			}
		}
		
		public static void Reset<T>(PABCSystem.TypedFile Self)
		{
			PABCSystem.PABCSystem.Reset(Self);
		}
		
		public static void Rewrite<T>(PABCSystem.TypedFile Self)
		{
			PABCSystem.PABCSystem.Rewrite(Self);
		}
		
		/// <summary>
		/// Binds the provider and count into a state object; each call of the returned handle
		/// invokes p n times, and does nothing when n is 0 or less.
		/// </summary>
		public static ProviderHandle CreateIterable(ArgumentProvider p, int n)
		{
			ProviderHandle Result = default(ProviderHandle);
			ArgumentProviderState state = new ArgumentProviderState(n, p);
			Result = new ProviderHandle(state.Repeat);
			return Result;
		}
		
		public static IndexHandle CreateIterable(int n, IndexProvider p)
		{
			IndexHandle Result = default(IndexHandle);
			IndexProviderState state = new IndexProviderState(n, p);
			Result = new IndexHandle(state.Repeat);
			return Result;
		}
		
		/// <summary>
		/// The flag is set before the library init runs, so a nested call during initialisation
		/// returns immediately instead of initialising twice.
		/// </summary>
		public static void __InitModule__()
		{
			if (!__initialized)
			{
				__initialized = true;
				PABCSystem.PABCSystem.__InitPABCSystem();
			}
		}
	}
	
	/// <summary>
	/// Marker attribute with no members.
	/// </summary>
	public class PABCExtensionsAttribute : System.Attribute
	{}
	
	/// <summary>
	/// Reads with TypedFileRead until Eof and casts each element to T, so T must match the file's
	/// element type.
	/// </summary>
	public class FileElementSequence<T> : IEnumerable<T>
	{
		public PABCSystem.TypedFile File;
		
		public IEnumerator<T> GetEnumerator()
		{
			while (!PABCSystem.PABCSystem.Eof(File))
			{
				yield return (T)PABCSystem.PABCSystem.TypedFileRead(File);
			}
		}
		
		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
	
	public class FileNameSequence<T> : IEnumerable<T>
	{
		public string FileName;
		
		/// <summary>
		/// Close runs only after the last element has been yielded, that is, when the enumeration
		/// reaches its end.
		/// </summary>
		public IEnumerator<T> GetEnumerator()
		{
			PABCSystem.TypedFile f = PABCExtensions.OpenFile<T>(FileName);
			foreach (T x in PABCExtensions.ReadElements<T>(f))
			{
				yield return x;
			}
			f.Close();
		}
		
		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
	
	public delegate void ArgumentProvider();
	public delegate void ProviderHandle();
	public delegate void IndexProvider();
	public delegate void IndexHandle();
	
	/// <summary>
	/// Holds the count and delegate that Repeat reads on every call.
	/// </summary>
	public class ArgumentProviderState
	{
		public int n;
		public ArgumentProvider p;
		
		public ArgumentProviderState(int n, ArgumentProvider p)
		{
			this.n = n;
			this.p = p;
		}
		
		/// <summary>
		/// Calls p n times in sequence; an exception from p stops the remaining calls.
		/// </summary>
		public void Repeat()
		{
			for (int i = 1; i <= n; i++)
			{
				p();
			}
		}
	}
	
	/// <summary>
	/// Same pattern as ArgumentProviderState, for IndexProvider delegates.
	/// </summary>
	public class IndexProviderState
	{
		public int n;
		public IndexProvider p;
		
		public IndexProviderState(int n, IndexProvider p)
		{
			this.n = n;
			this.p = p;
		}
		
		public void Repeat()
		{
			for (int i = 1; i <= n; i++)
			{
				p();
			}
		}
	}
}
namespace PABCExtensions_implementation______
{
	
	[PABCExtensionsImplementationAttribute]
	public class PABCExtensions_implementation______
	{
		
		/// <summary>
		/// Both hooks have empty bodies; calling them has no effect.
		/// </summary>
		public static void EnsureLoaded()
		{}
		
		public static void EnsureReady()
		{}
	}
	
	public class PABCExtensionsImplementationAttribute : System.Attribute
	{}
}
namespace masterpw
{
	
	/// <summary>
	/// Holds process-wide static state; the static constructor sets master to a non-null string
	/// before first use, and IsMasterSet starts false by default.
	/// </summary>
	[MasterPasswordAttribute]
	public class masterpw
	{
		public static bool IsMasterSet;
		public static string master;
		
		public static void Reserved()
		{}
		
		static masterpw()
		{
			master = "";
		}
	}
	
	/// <summary>
	/// Marker attribute with no members.
	/// </summary>
	public class MasterPasswordAttribute : System.Attribute
	{}
}
namespace masterpw_implementation______
{
	
	[MasterPasswordImplementationAttribute]
	public class masterpw_implementation______
	{
		
		public static void EnsureReady()
		{}
	}
	
	public class MasterPasswordImplementationAttribute : System.Attribute
	{}
}
namespace Masterchange
{
	
	/// <summary>
	/// Holds newpass as process-wide static state, set to a non-null string by the static
	/// constructor.
	/// </summary>
	[MasterChangeAttribute]
	public class Masterchange
	{
		public static string newpass;
		
		public static void Reserved()
		{}
		
		static Masterchange()
		{
			newpass = "";
		}
	}
	
	public class MasterChangeAttribute : System.Attribute
	{}
}
namespace Masterchange_implementation______
{
	
	[MasterChangeImplementationAttribute]
	public class Masterchange_implementation______
	{
		
		public static void EnsureReady()
		{}
	}
	
	public class MasterChangeImplementationAttribute : System.Attribute
	{}
}
namespace Cipher
{
	
	/// <summary>
	/// The alphabet constants fix the moduli used by Encode and decode: 26 Latin letters, 33
	/// Cyrillic letters (including ё) and 29 symbols. Each alphabet has distinct characters, so
	/// IndexOf finds one position per character.
	/// </summary>
	[CipherAttribute]
	public class CipherTools
	{
		public const string LatinLower = "abcdefghijklmnopqrstuvwxyz";
		public const string CyrillicLower = "абвгдеёжзийклмнопрстуфхцчшщъыьэюя";
		public const string engcap = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
		public const string ruscap = "АБВГДЕЁЖЗИЙКЛМНОПРСТУФХЦЧШЩЪЫЬЭЮЯ";
		public const string Symbols = "10_-29+=38/*47\\;56@#$%^&()!?№";
		public static string Text;
		public static string key;
		public static string Operation;
		public static string name;
		public static int Index, Temp, rnd;
		public static bool IsBig;
		public static PABCSystem.Text OutputFile;
		
		private static readonly RandomNumberGenerator Rng = RandomNumberGenerator.Create();
		
		/// <summary>
		/// Sets the string fields to non-null values and prepares the OutputFile text record
		/// through TextFileInit.
		/// </summary>
		static CipherTools()
		{
			Text = "";
			key = "";
			Operation = "";
			name = "";
			PABCSystem.PABCSystem.TextFileInit(ref OutputFile);
		}
		
		public static void Reserved()
		{}
		
		/// <summary>
		/// Maps a remainder into 1..b instead of 0..b-1, so subtracting 1 gives a 0-based index.
		/// For example, 26 mod 26 gives 26 (index 25), and -3 gives -3+26=23. This holds as long as
		/// a is greater than -b.
		/// </summary>
		public static int ModPositive(int a, int b)
		{
			int Result = default(int);
			int rem;
			rem = a % b;
			if (!(rem > 0))
			{
				rem += b;
			}
			Result = rem;
			return Result;
		}
		
		public static int RandomInRange(int a, int b)
		{
			int Result = default(int);
			Result = PABCSystem.PABCSystem.Random(a, b);
			return Result;
		}
		
		/// <summary>
		/// Draws a uniform integer in a..b from the cryptographic generator. It rejects raw values
		/// at or above the largest multiple of range, so every remainder occurs equally often. As a
		/// small model with raw values 0..9 and range 3, the limit would be 9, values 0..8 would be
		/// accepted and 9 would be redrawn. If b is below a, it returns a.
		/// </summary>
		private static int SecureRandom(int a, int b)
		{
			if (b < a)
			{
				return a;
			}
			uint range = (uint)(b - a) + 1;
			uint limit = uint.MaxValue - uint.MaxValue % range;
			byte[] buffer = new byte[4];
			uint value;
			do
			{
				Rng.GetBytes(buffer);
				value = BitConverter.ToUInt32(buffer, 0);
			}
			while (value >= limit);
			return a + (int)(value % range);
		}
		
		/// <summary>
		/// Produces 10 two-letter pairs, 20 letters in all. The first letter of each pair is any of
		/// the 26 letters. The second is taken at odd 1-based positions 1..19, so it is one of a,
		/// c, e, …, s, whose 0-based indices are the even numbers 0..18.
		/// </summary>
		public static string keygen()
		{
			string Result = "";
			int i, rndkey;
			string key = "";
			for (i = 1; i <= 10; i++)
			{
				key += char.ToString(LatinLower[SecureRandom(1, 26) - 1]);
				rndkey = SecureRandom(0, 9) * 2 + 1;
				key += char.ToString(LatinLower[rndkey - 1]);
			}
			Result = key;
			return Result;
		}
		
		/// <summary>
		/// Encrypts character by character, using key pair (i-1) mod 10 for the i-th character. So
		/// the key needs at least 20 letters from LatinLower. If the pair's first letter has an
		/// even 1-based position, the character moves forward by the second letter's index + 1;
		/// otherwise it moves back by that amount. Characters outside the five alphabets are copied
		/// unchanged but still use up a key pair.
		/// </summary>
		public static string Encode(string s, string key)
		{
			string Result = "";
			int i, j;
			int len = PABCSystem.PABCSystem.Length(s);
			for (i = 1; i <= len; i++)
			{
				// j runs 2, 4, …, 20 and then repeats, so key[j-2] and key[j-1] are the two
				// letters of one pair.
				j = i * 2 % 20;
				if (j == 0)
				{
					j = 20;
				}
				if (LatinLower.Contains(char.ToString(s[i - 1])))
				{
					// Example: 'a' with key pair "bc". 'b' is at 1-based position 2 (even), so the
					// shift is forward. 'c' has index 2, so ModPositive(0+2+2, 26) - 1 = 3, which
					// gives 'd'.
					if ((LatinLower.IndexOf(key[j - 2]) + 1) % 2 == 0)
					{
						PABCSystem.PABCSystem.StringDefaultPropertySet(ref s, i - 1, LatinLower[ModPositive(LatinLower.IndexOf(s[i - 1]) + LatinLower.IndexOf(key[j - 1]) + 2, 26) - 1]);
					}
					else
					{
						PABCSystem.PABCSystem.StringDefaultPropertySet(ref s, i - 1, LatinLower[ModPositive(LatinLower.IndexOf(s[i - 1]) - LatinLower.IndexOf(key[j - 1]), 26) - 1]);
					}
				}
				else
				{
					if (CyrillicLower.Contains(char.ToString(s[i - 1])))
					{
						if ((LatinLower.IndexOf(key[j - 2]) + 1) % 2 == 0)
						{
							PABCSystem.PABCSystem.StringDefaultPropertySet(ref s, i - 1, CyrillicLower[ModPositive(CyrillicLower.IndexOf(s[i - 1]) + LatinLower.IndexOf(key[j - 1]) + 2, 33) - 1]);
						}
						else
						{
							PABCSystem.PABCSystem.StringDefaultPropertySet(ref s, i - 1, CyrillicLower[ModPositive(CyrillicLower.IndexOf(s[i - 1]) - LatinLower.IndexOf(key[j - 1]), 33) - 1]);
						}
					}
					else
					{
						if (ruscap.Contains(char.ToString(s[i - 1])))
						{
							if ((LatinLower.IndexOf(key[j - 2]) + 1) % 2 == 0)
							{
								PABCSystem.PABCSystem.StringDefaultPropertySet(ref s, i - 1, ruscap[ModPositive(ruscap.IndexOf(s[i - 1]) + LatinLower.IndexOf(key[j - 1]) + 2, 33) - 1]);
							}
							else
							{
								PABCSystem.PABCSystem.StringDefaultPropertySet(ref s, i - 1, ruscap[ModPositive(ruscap.IndexOf(s[i - 1]) - LatinLower.IndexOf(key[j - 1]), 33) - 1]);
							}
						}
						else
						{
							if (engcap.Contains(char.ToString(s[i - 1])))
							{
								if ((LatinLower.IndexOf(key[j - 2]) + 1) % 2 == 0)
								{
									PABCSystem.PABCSystem.StringDefaultPropertySet(ref s, i - 1, engcap[ModPositive(engcap.IndexOf(s[i - 1]) + LatinLower.IndexOf(key[j - 1]) + 2, 26) - 1]);
								}
								else
								{
									PABCSystem.PABCSystem.StringDefaultPropertySet(ref s, i - 1, engcap[ModPositive(engcap.IndexOf(s[i - 1]) - LatinLower.IndexOf(key[j - 1]), 26) - 1]);
								}
							}
							else
							{
								if (Symbols.Contains(char.ToString(s[i - 1])))
								{
									if ((LatinLower.IndexOf(key[j - 2]) + 1) % 2 == 0)
									{
										PABCSystem.PABCSystem.StringDefaultPropertySet(ref s, i - 1, Symbols[ModPositive(Symbols.IndexOf(s[i - 1]) + LatinLower.IndexOf(key[j - 1]) + 2, 29) - 1]);
									}
									else
									{
										PABCSystem.PABCSystem.StringDefaultPropertySet(ref s, i - 1, Symbols[ModPositive(Symbols.IndexOf(s[i - 1]) - LatinLower.IndexOf(key[j - 1]), 29) - 1]);
									}
								}
							}
						}
					}
				}
			}
			Result = s;
			return Result;
		}
		
		/// <summary>
		/// Inverts Encode using the same pair choice and swapped directions. The ruscap and engcap
		/// tests come in a different order than in Encode, but the alphabets share no characters,
		/// so results are unaffected.
		/// </summary>
		public static string decode(string s, string key)
		{
			string Result = "";
			int i, j;
			int len = PABCSystem.PABCSystem.Length(s);
			for (i = 1; i <= len; i++)
			{
				j = i * 2 % 20;
				if (j == 0)
				{
					j = 20;
				}
				if (LatinLower.Contains(char.ToString(s[i - 1])))
				{
					// Reverses the earlier example: 'd' is at index 3, ModPositive(3-2, 26) - 1 =
					// 0, which gives 'a' again.
					if ((LatinLower.IndexOf(key[j - 2]) + 1) % 2 == 0)
					{
						PABCSystem.PABCSystem.StringDefaultPropertySet(ref s, i - 1, LatinLower[ModPositive(LatinLower.IndexOf(s[i - 1]) - LatinLower.IndexOf(key[j - 1]), 26) - 1]);
					}
					else
					{
						PABCSystem.PABCSystem.StringDefaultPropertySet(ref s, i - 1, LatinLower[ModPositive(LatinLower.IndexOf(s[i - 1]) + LatinLower.IndexOf(key[j - 1]) + 2, 26) - 1]);
					}
				}
				else
				{
					if (CyrillicLower.Contains(char.ToString(s[i - 1])))
					{
						if ((LatinLower.IndexOf(key[j - 2]) + 1) % 2 == 0)
						{
							PABCSystem.PABCSystem.StringDefaultPropertySet(ref s, i - 1, CyrillicLower[ModPositive(CyrillicLower.IndexOf(s[i - 1]) - LatinLower.IndexOf(key[j - 1]), 33) - 1]);
						}
						else
						{
							PABCSystem.PABCSystem.StringDefaultPropertySet(ref s, i - 1, CyrillicLower[ModPositive(CyrillicLower.IndexOf(s[i - 1]) + LatinLower.IndexOf(key[j - 1]) + 2, 33) - 1]);
						}
					}
					else
					{
						if (engcap.Contains(char.ToString(s[i - 1])))
						{
							if ((LatinLower.IndexOf(key[j - 2]) + 1) % 2 == 0)
							{
								PABCSystem.PABCSystem.StringDefaultPropertySet(ref s, i - 1, engcap[ModPositive(engcap.IndexOf(s[i - 1]) - LatinLower.IndexOf(key[j - 1]), 26) - 1]);
							}
							else
							{
								PABCSystem.PABCSystem.StringDefaultPropertySet(ref s, i - 1, engcap[ModPositive(engcap.IndexOf(s[i - 1]) + LatinLower.IndexOf(key[j - 1]) + 2, 26) - 1]);
							}
						}
						else
						{
							if (ruscap.Contains(char.ToString(s[i - 1])))
							{
								if ((LatinLower.IndexOf(key[j - 2]) + 1) % 2 == 0)
								{
									PABCSystem.PABCSystem.StringDefaultPropertySet(ref s, i - 1, ruscap[ModPositive(ruscap.IndexOf(s[i - 1]) - LatinLower.IndexOf(key[j - 1]), 33) - 1]);
								}
								else
								{
									PABCSystem.PABCSystem.StringDefaultPropertySet(ref s, i - 1, ruscap[ModPositive(ruscap.IndexOf(s[i - 1]) + LatinLower.IndexOf(key[j - 1]) + 2, 33) - 1]);
								}
							}
							else
							{
								if (Symbols.Contains(char.ToString(s[i - 1])))
								{
									if ((LatinLower.IndexOf(key[j - 2]) + 1) % 2 == 0)
									{
										PABCSystem.PABCSystem.StringDefaultPropertySet(ref s, i - 1, Symbols[ModPositive(Symbols.IndexOf(s[i - 1]) - LatinLower.IndexOf(key[j - 1]), 29) - 1]);
									}
									else
									{
										PABCSystem.PABCSystem.StringDefaultPropertySet(ref s, i - 1, Symbols[ModPositive(Symbols.IndexOf(s[i - 1]) + LatinLower.IndexOf(key[j - 1]) + 2, 29) - 1]);
									}
								}
							}
						}
					}
				}
			}
			Result = s;
			return Result;
		}
	}
	
	/// <summary>
	/// Marker attribute with no members.
	/// </summary>
	public class CipherAttribute : System.Attribute
	{}
}
namespace Cipher_implementation______
{
	
	[CipherImplementationAttribute]
	public class Cipher_implementation______
	{
		
		/// <summary>
		/// Both hooks have empty bodies; calling them has no effect.
		/// </summary>
		public static void EnsureLoaded()
		{}
		
		public static void EnsureReady()
		{}
	}
	
	public class CipherImplementationAttribute : System.Attribute
	{}
}
namespace Pass
{
	
	/// <summary>
	/// The character-class constants drive both scoring in check(string) and substitution in
	/// generate.
	/// </summary>
	[PasswordAttribute]
	public class Pass
	{
		public const string SpecialCharacters = "!@#№$%&?*()_-+=";
		public const string lett = "qwertyuiopasdfghjklzxcvbnm";
		public const string cap = "QWERTYUIOPASDFGHJKLZXCVBNM";
		public const string num = "1234567890";
		
		private static readonly RandomNumberGenerator Rng = RandomNumberGenerator.Create();
		
		public static void Reserved()
		{}
		
		/// <summary>
		/// Uniform cryptographic draw in a..b by rejection sampling, the same algorithm as in
		/// CipherTools; it returns a when b is below a.
		/// </summary>
		private static int SecureRandom(int a, int b)
		{
			if (b < a)
			{
				return a;
			}
			uint range = (uint)(b - a) + 1;
			uint limit = uint.MaxValue - uint.MaxValue % range;
			byte[] buffer = new byte[4];
			uint value;
			do
			{
				Rng.GetBytes(buffer);
				value = BitConverter.ToUInt32(buffer, 0);
			}
			while (value >= limit);
			return a + (int)(value % range);
		}
		
		/// <summary>
		/// True when a contains at least one character of b. The loop scans all of b, which gives
		/// the same result as stopping early.
		/// </summary>
		public static bool ContainsAnyOf(string a, string b)
		{
			bool Result = default(bool);
			Result = false;
			int i;
			int len = PABCSystem.PABCSystem.Length(b);
			for (i = 1; i <= len; i++)
			{
				if (a.Contains(char.ToString(b[i - 1])))
				{
					Result = true;
				}
			}
			return Result;
		}
		
		/// <summary>
		/// Integer division whose result is raised to 1 when the quotient is 0: 7/10 gives 1, and
		/// 25/10 gives 2. A b of zero throws DivideByZeroException.
		/// </summary>
		public static int SafeDivide(int a, int b)
		{
			int Result = default(int);
			if (a / b == 0)
			{
				Result = 1;
			}
			else
			{
				Result = a / b;
			}
			return Result;
		}
		
		/// <summary>
		/// Membership test for a single character in b.
		/// </summary>
		public static bool check(char c, string b)
		{
			bool Result = default(bool);
			Result = false;
			int i;
			int len = PABCSystem.PABCSystem.Length(b);
			for (i = 1; i <= len; i++)
			{
				if (b[i - 1] == c)
				{
					Result = true;
				}
			}
			return Result;
		}
		
		/// <summary>
		/// Compares s with each line of easypasswords.txt, resolved against the current directory.
		/// The match is exact and case-sensitive, and the file is closed after the loop.
		/// </summary>
		public static bool IsEasyPassword(string s)
		{
			PABCSystem.Text pws = default(PABCSystem.Text);
			bool Result = default(bool);
			string line = "";
			PABCSystem.PABCSystem.TextFileInit(ref pws);
			Result = false;
			PABCSystem.PABCSystem.Assign(pws, "easypasswords.txt");
			PABCSystem.PABCSystem.Reset(pws);
			while (!PABCSystem.PABCSystem.Eof(pws))
			{
				PABCSystem.PABCSystem.Readln(pws, ref line);
				if (s == line)
				{
					Result = true;
					break;
				}
			}
			PABCSystem.PABCSystem.Close(pws);
			return Result;
		}
		
		/// <summary>
		/// Scores 0..5, one point each for length of at least 10, a special character, a lowercase
		/// letter, a capital and a digit. For example, "Abc123!xyzq" scores 5.
		/// </summary>
		public static int check(string s)
		{
			int Result = default(int);
			int q = 0;
			if (PABCSystem.PABCSystem.Length(s) >= 10)
			{
				q += 1;
			}
			if (ContainsAnyOf(s, SpecialCharacters))
			{
				q += 1;
			}
			if (ContainsAnyOf(s, lett))
			{
				q += 1;
			}
			if (ContainsAnyOf(s, cap))
			{
				q += 1;
			}
			if (ContainsAnyOf(s, num))
			{
				q += 1;
			}
			Result = q;
			return Result;
		}
		
		/// <summary>
		/// Starts from n random lowercase letters and then overwrites positions. It places
		/// SafeDivide(n,10) specials, then SafeDivide(n,3) capitals, then SafeDivide(n,5) digits;
		/// n=12 gives 1, 4 and 2. Special placements may land on the same position, so fewer
		/// distinct specials can result. When n is 0, the password stays empty.
		/// </summary>
		public static string generate(int n, bool specials, bool capitals, bool digits)
		{
			string Result = "";
			int i, k;
			string pw = "";
			for (i = 1; i <= n; i++)
			{
				pw += char.ToString(lett[SecureRandom(1, PABCSystem.PABCSystem.Length(lett)) - 1]);
			}
			if (specials)
			{
				int count = SafeDivide(n, 10);
				// Each pass requires a lowercase letter to remain, so the substitution loops stop
				// early once none are left.
				for (i = 1; i <= count && ContainsAnyOf(pw, lett); i++)
				{
					PABCSystem.PABCSystem.StringDefaultPropertySet(ref pw, SecureRandom(1, n) - 1, SpecialCharacters[SecureRandom(1, PABCSystem.PABCSystem.Length(SpecialCharacters)) - 1]);
				}
			}
			if (capitals)
			{
				int count = SafeDivide(n, 3);
				for (i = 1; i <= count && ContainsAnyOf(pw, lett); i++)
				{
					// The only positions eligible here are lowercase letters, and the loop
					// condition guarantees that at least one exists, so this redraw loop ends.
					do
					{
						k = SecureRandom(1, n);
					}
					while (check(pw[k - 1], SpecialCharacters) || check(pw[k - 1], cap));
					PABCSystem.PABCSystem.StringDefaultPropertySet(ref pw, k - 1, cap[SecureRandom(1, PABCSystem.PABCSystem.Length(cap)) - 1]);
				}
			}
			if (digits)
			{
				int count = SafeDivide(n, 5);
				for (i = 1; i <= count && ContainsAnyOf(pw, lett); i++)
				{
					// This loop also skips digits already placed, so again only lowercase
					// positions qualify, and one is guaranteed by the outer condition.
					do
					{
						k = SecureRandom(1, n);
					}
					while (check(pw[k - 1], SpecialCharacters) || check(pw[k - 1], cap) || check(pw[k - 1], num));
					PABCSystem.PABCSystem.StringDefaultPropertySet(ref pw, k - 1, num[SecureRandom(1, PABCSystem.PABCSystem.Length(num)) - 1]);
				}
			}
			Result = pw;
			return Result;
		}
		
		/// <summary>
		/// Recursive factorial with base cases 0 and 1; the result fits in a long up to n = 20.
		/// </summary>
		public static long factorial(int n)
		{
			long Result = 0L;
			if (n == 0 || n == 1)
			{
				Result = 1;
			}
			else
			{
				Result = factorial(n - 1) * n;
			}
			return Result;
		}
	}
	
	/// <summary>
	/// Marker attribute with no members.
	/// </summary>
	public class PasswordAttribute : System.Attribute
	{}
}
