/*
 * Maps a row holding a color string and a small percent value under a database-generated key,
 * raising change notifications from each setter. Changing notifications carry an empty name;
 * changed notifications carry the property name. Equal assignments are ignored.
 */
using System;
using System.ComponentModel;
using LinqToDB.Mapping;
namespace ZALTALOR.Model.Prestashop
{
	[global::LinqToDB.Mapping.Table]
	public class PsRisk : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private string _color;
		private uint _idRisk;
		private sbyte _percent;

		/// <summary>
		/// Unlike the other columns here, Color sets no CanBeNull. Its nullability is left to the
		/// mapping library's default for a string.
		/// </summary>
		[global::LinqToDB.Mapping.Column(Storage="_color", Name="color", DbType="varchar(32)"), global::System.Diagnostics.DebuggerNonUserCode]
		public string Color
		{
			get
			{
				return _color;
			}
			set
			{
				if ((_color != value))
				{
					SendPropertyChanging();
					_color = value;
					SendPropertyChanged("Color");
				}
			}
		}

		[global::LinqToDB.Mapping.Column(Storage="_idRisk", Name="id_risk", DbType="int unsigned", IsPrimaryKey=true, IsIdentity=true, CanBeNull=false), global::System.Diagnostics.DebuggerNonUserCode]
		public uint IDRisk
		{
			get
			{
				return _idRisk;
			}
			set
			{
				if ((_idRisk != value))
				{
					SendPropertyChanging();
					_idRisk = value;
					SendPropertyChanged("IDRisk");
				}
			}
		}

		/// <summary>
		/// tinyint(3) maps to sbyte, so Percent holds -128 to 127. The setter does not confine it
		/// to 0 through 100.
		/// </summary>
		[global::LinqToDB.Mapping.Column(Storage="_percent", Name="percent", DbType="tinyint(3)", CanBeNull=false), global::System.Diagnostics.DebuggerNonUserCode]
		public sbyte Percent
		{
			get
			{
				return _percent;
			}
			set
			{
				// Comparing two sbyte values widens both to int, so -1 and 255 cannot collide.
				// Only equal sbyte values skip the events.
				if ((_percent != value))
				{
					SendPropertyChanging();
					_percent = value;
					SendPropertyChanged("Percent");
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
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((PropertyChanged != null))
				PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// A static readonly instance is created once per class and reused by every instance's
		/// changing notification.
		/// </summary>
		private static readonly global::System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new global::System.ComponentModel.PropertyChangingEventArgs("");
	}
}
