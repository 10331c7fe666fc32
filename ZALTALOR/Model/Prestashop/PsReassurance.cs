/*
 * Maps a row pairing a file name with a shop id under a database-generated key, and raises change
 * notifications from each setter. Setters fire events only when the value differs. The changing
 * event precedes the write and the changed event follows it, so handlers see the old value first
 * and the new one second.
 */
using System;
using System.ComponentModel;
using LinqToDB.Mapping;
namespace ZALTALOR.Model.Prestashop
{
	[global::LinqToDB.Mapping.Table]
	public class PsReassurance : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private string _fileName;
		private uint _idReassurance;
		private uint _idShop;

		/// <summary>
		/// The column is varchar(100) and is marked CanBeNull=false. The property itself accepts
		/// whatever string is assigned, including null.
		/// </summary>
		[global::LinqToDB.Mapping.Column(Storage="_fileName", Name="file_name", DbType="varchar(100)", CanBeNull=false), global::System.Diagnostics.DebuggerNonUserCode]
		public string FileName
		{
			get
			{
				return _fileName;
			}
			set
			{
				// Going from null to a string, or from a string to null, counts as a difference
				// and raises both events.
				if ((_fileName != value))
				{
					SendPropertyChanging();
					_fileName = value;
					SendPropertyChanged("FileName");
				}
			}
		}

		[global::LinqToDB.Mapping.Column(Storage="_idReassurance", Name="id_reassurance", DbType="int unsigned", IsPrimaryKey=true, IsIdentity=true, CanBeNull=false), global::System.Diagnostics.DebuggerNonUserCode]
		public uint IDReassurance
		{
			get
			{
				return _idReassurance;
			}
			set
			{
				if ((_idReassurance != value))
				{
					SendPropertyChanging();
					_idReassurance = value;
					SendPropertyChanged("IDReassurance");
				}
			}
		}

		/// <summary>
		/// IDShop sits outside the key, so several rows can share one shop id.
		/// </summary>
		[global::LinqToDB.Mapping.Column(Storage="_idShop", Name="id_shop", DbType="int unsigned", CanBeNull=false), global::System.Diagnostics.DebuggerNonUserCode]
		public uint IDShop
		{
			get
			{
				return _idShop;
			}
			set
			{
				if ((_idShop != value))
				{
					SendPropertyChanging();
					_idShop = value;
					SendPropertyChanged("IDShop");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void SendPropertyChanging()
		{
			if ((PropertyChanging != null))
				PropertyChanging(this, emptyChangingEventArgs);
		}
		/// <summary>
		/// A new PropertyChangedEventArgs is built per call, carrying the name passed in by the
		/// setter.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((PropertyChanged != null))
				PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
		}

		private static readonly global::System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new global::System.ComponentModel.PropertyChangingEventArgs("");
	}
}
