/*
 * Pairs a field reference with an offset and an index, stored as given in fields that remain
 * writable.
 */
using System;
using System.Runtime.CompilerServices;
using System.Data.SqlTypes;

namespace Cache.Slots
{
	internal sealed class SlotKey
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal SlotKey(FieldRef field, int offset, int index)
		{
			this.Field = field;
			this.Offset = offset;
			this.Index = index;
		}

		internal int Offset;

		internal int Index;

		internal FieldRef Field;
	}
}
