/*
 * Holds one product-to-attachment link row for linq2db and reports edits to listeners. Each setter
 * compares the new id with the stored one, and only on a difference raises PropertyChanging,
 * writes the field, then raises PropertyChanged with the property name.
 */
namespace ZALTALOR.Model.Prestashop
{
	using System;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System.Diagnostics;



	/// <summary>
	/// Link row between a product and an attachment. Both columns form the key, so a pair can be
	/// linked only once, and a row holds nothing beyond the link itself.
	/// </summary>
	[global::LinqToDB.Mapping.TableAttribute()]
	public class PsProductAttachment : INotifyPropertyChanging, INotifyPropertyChanged
	{

		private uint _idAttachment;

		private uint _idProduct;

		public PsProductAttachment()
		{
		}

		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_idAttachment", Name="id_attachment", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
		[DebuggerNonUserCode()]
		public uint IDAttachment
		{
			get
			{
				return this._idAttachment;
			}
			set
			{
				if ((this._idAttachment != value))
				{
					// This is raised before the write, so Changing listeners still read the old
					// id.
					this.SendPropertyChanging();
					this._idAttachment = value;
					this.SendPropertyChanged("IDAttachment");
				}
			}
		}

		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_idProduct", Name="id_product", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
		[DebuggerNonUserCode()]
		public uint IDProduct
		{
			get
			{
				return this._idProduct;
			}
			set
			{
				if ((this._idProduct != value))
				{
					// Both ids form the key, so changing one makes this object name a different
					// link rather than altering the stored row.
					this.SendPropertyChanging();
					this._idProduct = value;
					this.SendPropertyChanged("IDProduct");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				// The shared argument has an empty name, so Changing listeners cannot tell which
				// id is about to change.
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// The argument's name cannot be changed after construction, so one instance serves every
		/// object of this class.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");
	}
}
