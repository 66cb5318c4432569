using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using RallaDex.Entity;

namespace EntityBinding
{
	/// <summary>
	/// Descriptor used to wrap PropertyDescriptor for entitytable access in class and win forms databinding
	/// </summary>
	internal class EntityTablePropertyDescriptor<T> : PropertyDescriptor where T : EntityBase, new()
	{
		#region Class Member Declarations

		private readonly EntityTable<T> _entityTable;

		#endregion
	
		/// <summary>ctor</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal EntityTablePropertyDescriptor(EntityTable<T> entityTable, string name) : base(string.IsNullOrEmpty(name) ? entityTable.EntityTableName : name, null)
		{
			// The table must be non-null here; GetHashCode and ComponentType dereference it
			// without a check.
			_entityTable = entityTable;
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool CanResetValue(object component)
		{
			return false;
		}

		/// <summary>Compares to an object for equality</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool Equals(object obj)
		{
			if (obj is EntityTablePropertyDescriptor<T>)
			{
				var other=(EntityTablePropertyDescriptor<T>)obj;
				// Equality is by table identity only, so two descriptors with different names over
				// the same table are equal; GetHashCode hashes the same table to stay consistent.
				return ReferenceEquals(other.GetEntityTable(), GetEntityTable());
			}
			return false;
		}

		/// <summary>Gets the hash code of this instance</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int GetHashCode()
		{
			return _entityTable.GetHashCode();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override object GetValue(object component)
		{
			// The component argument is ignored: every record this descriptor is asked about
			// yields the one wrapped table, not a per-record value.
			return _entityTable;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void ResetValue(object component)
		{
		}

		/// <summary>
		/// Assignment is a no-op, so binding writes leave the table unchanged even though
		/// IsReadOnly reports false; edits happen through the returned list itself.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void SetValue(object component, object value)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool ShouldSerializeValue(object component)
		{
			return false;
		}

		/// <summary>Gets the type of the component this property descriptor is bound to</summary>
		public override Type ComponentType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (_entityTable.SchemaEntity != null)
				{
					return _entityTable.SchemaEntity.GetType();
				}
				else
				{
					// With no schema entity, the component type falls back to EntityBase so
					// binding still gets a usable type.
					return typeof(EntityBase);
				}
			}
		}

		/// <summary>
		/// Gets whether the property is read-only or not</summary>
		/// <value>false</value>
		public override bool IsReadOnly
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Gets the type of the property this PropertyDescriptor is bound to</summary>
		/// <value>IBindingList</value>
		public override Type PropertyType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Exposed as IBindingList so data-bound controls treat the table as an editable
				// child list.
				return typeof(IBindingList);
			}
		}

		/// <summary>Gets the bound entitytable</summary>
		/// <returns>the entitytable instance which is bound</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public EntityTable<T> GetEntityTable()
		{
			return _entityTable;
		}
	}
}
