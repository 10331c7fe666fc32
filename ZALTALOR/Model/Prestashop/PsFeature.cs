/*
 * Maps a product feature row for LinqToDB: a database-generated id and a position. Both setters
 * skip unchanged values; otherwise they wrap the field write between PropertyChanging and a
 * PropertyChanged that carries the property name.
 */
using LinqToDB.Mapping;
using System.ComponentModel;
using System.Diagnostics;

namespace ZALTALOR.Model.Prestashop
{
	[Table]
	public class PsFeature : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private uint _idFeature;

		private uint _position;

		public PsFeature()
		{
		}

		/// <summary>
		/// Identity key: LinqToDB expects the database to assign it on insert, so a new object
		/// reads 0 until it is set or read back.
		/// </summary>
		[Column("id_feature", DbType = "int unsigned", IsPrimaryKey = true, IsIdentity = true, CanBeNull = false, Storage = "_idFeature")]
		[DebuggerNonUserCode]
		public uint IDFeature
		{
			get
			{
				return _idFeature;
			}
			set
			{
				if (_idFeature != value)
				{
					SendPropertyChanging();

					_idFeature = value;
					SendPropertyChanged("IDFeature");
				}
			}
		}

		/// <summary>
		/// Unsigned, so a position cannot be negative; in C#'s default unchecked context, calling
		/// code that subtracts below zero wraps around to a large value instead.
		/// </summary>
		[Column("position", DbType = "int unsigned", CanBeNull = false, Storage = "_position")]
		[DebuggerNonUserCode]
		public uint Position
		{
			get
			{
				return _position;
			}
			set
			{
				if (_position != value)
				{
					SendPropertyChanging();
					_position = value;
					SendPropertyChanged("Position");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);

		protected virtual void SendPropertyChanging()
		{
			PropertyChangingEventHandler propertyChanging = PropertyChanging;
			if (propertyChanging != null)
			{
				propertyChanging(this, emptyChangingEventArgs);
			}
		}

		protected virtual void SendPropertyChanged(string propertyName)
		{
			PropertyChangedEventHandler propertyChanged = PropertyChanged;
			if (propertyChanged != null)
			{
				propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
