// Stand-in for the runtime that the units call (namespace PABCSystem), which no registry serves.
// It holds only the members that the project's code calls, written from those calls, and does their work for real.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace PABCSystem
{
	public struct SystemIndex
	{
		public int IndexValue;
		public bool IsInverted;
		
		public static implicit operator SystemIndex(int i)
		{
			SystemIndex Result = default(SystemIndex);
			Result.IndexValue = i;
			return Result;
		}
	}
	
	public class BinaryFile
	{
		public FileStream fs;
	}
	
	public class TypedFile
	{
		public Type ElementType;
		public string name;
		public FileStream fs;
		
		public void Write(object[] vals)
		{
			PABCSystem.Write(this, vals);
		}
		
		public void Close()
		{
			if (fs != null)
			{
				fs.Close();
				fs = null;
			}
		}
	}
	
	public class Text
	{
		public string name;
		public StreamReader sr;
		public StreamWriter sw;
	}
	
	public class PABCSystem
	{
		public static Dictionary<string, object> __CONFIG__ = new Dictionary<string, object>();
		private static System.Random rnd = new System.Random();
		
		public static void __InitPABCSystem()
		{}
		
		public static int Length(string s)
		{
			return s.Length;
		}
		
		public static void StringDefaultPropertySet(ref string s, int index, char c)
		{
			char[] chars = s.ToCharArray();
			chars[index] = c;
			s = new string(chars);
		}
		
		public static int Random(int a, int b)
		{
			return rnd.Next(a, b + 1);
		}
		
		public static void BinaryFileInit(ref BinaryFile f)
		{
			f = new BinaryFile();
		}
		
		// Only bytes pass through these files, so the encoding has nothing to act on.
		public static void Reset(BinaryFile f, string fname, Encoding en = null)
		{
			f.fs = new FileStream(fname, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite);
		}
		
		public static void Rewrite(BinaryFile f, string fname, Encoding en = null)
		{
			f.fs = new FileStream(fname, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
		}
		
		public static void TypedFileInit(ref TypedFile f, Type t)
		{
			f = new TypedFile();
			f.ElementType = t;
		}
		
		// Elements hold no references, so no text: the encoding has nothing to act on.
		public static void Reset(TypedFile f, string fname, Encoding en = null)
		{
			f.Close();
			f.name = fname;
			f.fs = new FileStream(fname, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite);
		}
		
		public static void Rewrite(TypedFile f, string fname, Encoding en = null)
		{
			f.Close();
			f.name = fname;
			f.fs = new FileStream(fname, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
		}
		
		public static void Reset(TypedFile f)
		{
			Reset(f, f.name);
		}
		
		public static void Rewrite(TypedFile f)
		{
			Rewrite(f, f.name);
		}
		
		private static long ElementSize(Type t)
		{
			MemoryStream ms = new MemoryStream();
			WriteValue(new BinaryWriter(ms), t, Activator.CreateInstance(t));
			return ms.Length;
		}
		
		public static void Seek(TypedFile f, long n)
		{
			f.fs.Position = n * ElementSize(f.ElementType);
		}
		
		public static bool Eof(TypedFile f)
		{
			return f.fs.Position >= f.fs.Length;
		}
		
		public static object TypedFileRead(TypedFile f)
		{
			return ReadValue(new BinaryReader(f.fs, Encoding.UTF8, true), f.ElementType);
		}
		
		public static void Write(TypedFile f, object[] vals)
		{
			BinaryWriter w = new BinaryWriter(f.fs, Encoding.UTF8, true);
			foreach (object v in vals)
			{
				WriteValue(w, f.ElementType, v);
			}
			w.Flush();
		}
		
		// An element is its primitive value, or a struct's fields one after another.
		private static void WriteValue(BinaryWriter w, Type t, object v)
		{
			switch (Type.GetTypeCode(t))
			{
				case TypeCode.Boolean: w.Write((bool)v); break;
				case TypeCode.Char: w.Write((ushort)(char)v); break;
				case TypeCode.SByte: w.Write((sbyte)v); break;
				case TypeCode.Byte: w.Write((byte)v); break;
				case TypeCode.Int16: w.Write((short)v); break;
				case TypeCode.UInt16: w.Write((ushort)v); break;
				case TypeCode.Int32: w.Write((int)v); break;
				case TypeCode.UInt32: w.Write((uint)v); break;
				case TypeCode.Int64: w.Write((long)v); break;
				case TypeCode.UInt64: w.Write((ulong)v); break;
				case TypeCode.Single: w.Write((float)v); break;
				case TypeCode.Double: w.Write((double)v); break;
				default:
					foreach (var fi in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic))
					{
						WriteValue(w, fi.FieldType, fi.GetValue(v));
					}
					break;
			}
		}
		
		private static object ReadValue(BinaryReader r, Type t)
		{
			switch (Type.GetTypeCode(t))
			{
				case TypeCode.Boolean: return r.ReadBoolean();
				case TypeCode.Char: return (char)r.ReadUInt16();
				case TypeCode.SByte: return r.ReadSByte();
				case TypeCode.Byte: return r.ReadByte();
				case TypeCode.Int16: return r.ReadInt16();
				case TypeCode.UInt16: return r.ReadUInt16();
				case TypeCode.Int32: return r.ReadInt32();
				case TypeCode.UInt32: return r.ReadUInt32();
				case TypeCode.Int64: return r.ReadInt64();
				case TypeCode.UInt64: return r.ReadUInt64();
				case TypeCode.Single: return r.ReadSingle();
				case TypeCode.Double: return r.ReadDouble();
			}
			object v = Activator.CreateInstance(t);
			foreach (var fi in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic))
			{
				fi.SetValue(v, ReadValue(r, fi.FieldType));
			}
			return v;
		}
		
		public static void TextFileInit(ref Text f)
		{
			f = new Text();
		}
		
		public static void Assign(Text f, string fname)
		{
			f.name = fname;
		}
		
		public static void Reset(Text f)
		{
			f.sr = new StreamReader(f.name);
		}
		
		public static void Rewrite(Text f)
		{
			f.sw = new StreamWriter(f.name);
		}
		
		public static bool Eof(Text f)
		{
			return f.sr.EndOfStream;
		}
		
		public static void Readln(Text f, ref string s)
		{
			s = f.sr.ReadLine();
		}
		
		public static void Writeln(Text f, string s)
		{
			f.sw.WriteLine(s);
		}
		
		public static void Close(Text f)
		{
			if (f.sw != null)
			{
				f.sw.Close();
				f.sw = null;
			}
			if (f.sr != null)
			{
				f.sr.Close();
				f.sr = null;
			}
		}
	}
}
