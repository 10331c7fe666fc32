/*
 * Maps one row of a table whose two unsigned columns, id_image and id_product_attribute, together
 * form the primary key, so each pairing of an image with a product attribute can appear only once.
 * Both property setters work in the same order: they skip when the value is unchanged, call the
 * Changing hook, raise PropertyChanging, store the field, raise PropertyChanged with the
 * property's name, then call the Changed hook.
 */
using System;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;
using System.Diagnostics;

namespace ZALTALOR.Model.Prestashop
{
	[global::LinqToDB.Mapping.TableAttribute]
	public partial class PsProductAttributeImage : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One args instance with an empty property name serves every PropertyChanging raise, so
		/// handlers are not told which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private uint _idImage;
		
		private uint _idProductAttribute;
		public PsProductAttributeImage()
		{
			OnCreated();
		}
		
		/// <summary>
		/// Storage names the backing field, so the mapper fills _idImage directly and a row read
		/// from the database raises no change events.
		/// </summary>
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_idImage", Name="id_image", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
		[DebuggerNonUserCode()]
		public uint IDImage
		{
			get
			{
				return this._idImage;
			}
			set
			{
				// Setting the value already held, for example 7 over 7, falls through here without
				// calling any hook or raising any event.
				if ((this._idImage != value))
				{
					this.OnIDImageChanging(value);
                    this.SendPropertyChanging();
					this._idImage = value;
                    this.SendPropertyChanged("IDImage");
					this.OnIDImageChanged();
				}
			}
		}
		
		[global::LinqToDB.Mapping.ColumnAttribute(Storage="_idProductAttribute", Name="id_product_attribute", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false)]
		[DebuggerNonUserCode()]
		public uint IDProductAttribute
		{
			get
			{
				return this._idProductAttribute;
			}
			set
			{
				if ((this._idProductAttribute != value))
				{
					this.OnIDProductAttributeChanging(value);
                    this.SendPropertyChanging();
					this._idProductAttribute = value;
                    this.SendPropertyChanged("IDProductAttribute");
					this.OnIDProductAttributeChanged();
				}
			}
		}
		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;
		partial void OnCreated();
		partial void OnIDImageChanging(uint value);
		partial void OnIDImageChanged();
		partial void OnIDProductAttributeChanging(uint value);
		partial void OnIDProductAttributeChanged();
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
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
	}
}
