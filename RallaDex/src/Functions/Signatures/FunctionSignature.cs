/*
 * Describes one callable function: its name, storage kind, return type, two flags, a position and
 * up to three argument types. Instances are filled once by a constructor and read through readonly
 * fields. Separately, the static constructor fills a shared table of 39 names from
 * MessageCatalog.Decoder before the type is first used.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using System.Security;

namespace Functions.Signatures
{
	internal sealed class FunctionSignature
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal FunctionSignature()
		{
			// The array always has three slots even when there are no arguments, and unused slots
			// stay null; IsOptional is not assigned here and keeps its default false.
			this.ArgumentTypes = new Type[3];
			this.Name = null;
			this.Kind = StorageKind.None;
			this.ReturnType = null;
			this.IsAggregate = false;
			this.position = 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal FunctionSignature(string name, StorageKind op, Type retType, bool retNullable, bool mustberewritten, int chkp, Type t1, Type t2, Type t3)
		{
			this.ArgumentTypes = new Type[3];
			this.Name = name;
			this.Kind = op;
			this.ReturnType = retType;
			// The parameter names do not match the fields: retNullable is stored in IsAggregate,
			// mustberewritten in IsOptional and chkp in position.
			this.IsAggregate = retNullable;
			this.IsOptional = mustberewritten;
			this.position = chkp;
			// Argument types keep their positions, so passing null for t1 and a type for t2 leaves
			// slot 0 null and fills slot 1.
			if (t1 != null)
			{
				this.ArgumentTypes[0] = t1;
			}
			if (t2 != null)
			{
				this.ArgumentTypes[1] = t2;
			}
			if (t3 != null)
			{
				this.ArgumentTypes[2] = t3;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static FunctionSignature()
		{
			// Each entry is fetched by a numeric key at type initialization; FunctionNames is a
			// plain static field, so other code in the assembly can replace the array later.
			FunctionSignature.FunctionNames = new string[]
			{
				MessageCatalog.Decoder.GetString(38766),
				MessageCatalog.Decoder.GetString(38784),
				MessageCatalog.Decoder.GetString(38798),
				MessageCatalog.Decoder.GetString(38810),
				MessageCatalog.Decoder.GetString(38832),
				MessageCatalog.Decoder.GetString(38856),
				MessageCatalog.Decoder.GetString(38866),
				MessageCatalog.Decoder.GetString(38880),
				MessageCatalog.Decoder.GetString(38894),
				MessageCatalog.Decoder.GetString(38914),
				MessageCatalog.Decoder.GetString(38936),
				MessageCatalog.Decoder.GetString(38954),
				MessageCatalog.Decoder.GetString(38968),
				MessageCatalog.Decoder.GetString(38982),
				MessageCatalog.Decoder.GetString(39000),
				MessageCatalog.Decoder.GetString(39014),
				MessageCatalog.Decoder.GetString(39024),
				MessageCatalog.Decoder.GetString(39038),
				MessageCatalog.Decoder.GetString(39060),
				MessageCatalog.Decoder.GetString(39074),
				MessageCatalog.Decoder.GetString(39090),
				MessageCatalog.Decoder.GetString(39100),
				MessageCatalog.Decoder.GetString(39118),
				MessageCatalog.Decoder.GetString(39130),
				MessageCatalog.Decoder.GetString(39144),
				MessageCatalog.Decoder.GetString(39158),
				MessageCatalog.Decoder.GetString(39170),
				MessageCatalog.Decoder.GetString(39182),
				MessageCatalog.Decoder.GetString(39192),
				MessageCatalog.Decoder.GetString(39204),
				MessageCatalog.Decoder.GetString(39212),
				MessageCatalog.Decoder.GetString(39224),
				MessageCatalog.Decoder.GetString(39234),
				MessageCatalog.Decoder.GetString(39244),
				MessageCatalog.Decoder.GetString(39254),
				MessageCatalog.Decoder.GetString(39264),
				MessageCatalog.Decoder.GetString(39278),
				MessageCatalog.Decoder.GetString(39292),
				MessageCatalog.Decoder.GetString(39302)
			};
		}

		internal readonly StorageKind Kind;

		internal readonly bool IsAggregate;

		internal readonly bool IsOptional;

		internal readonly string Name;

		internal readonly Type[] ArgumentTypes;

		internal readonly Type ReturnType;

		internal readonly int position;

		internal static string[] FunctionNames;
	}
}
