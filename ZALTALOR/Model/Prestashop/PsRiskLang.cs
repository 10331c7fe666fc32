/*
 * Maps a per-language name row keyed by a language id together with a risk id, raising change
 * notifications from each setter. Its id_risk column has the same name and type as the identity
 * key in PsRisk. A setter only notifies and writes when the new value differs.
 */
using System;
using System.ComponentModel;
using LinqToDB.Mapping;
namespace ZALTALOR.Model.Prestashop
{
	[global::LinqToDB.Mapping.Table]
	public class PsRiskLang : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private uint _idLang;
		private uint _idRisk;
		private string _name;

		/// <summary>
		/// Both IDLang and IDRisk are key columns with no identity. The caller supplies both, and
		/// the pair must be distinct per row.
		/// </summary>
		[global::LinqToDB.Mapping.Column(Storage="_idLang", Name="id_lang", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false), global::System.Diagnostics.DebuggerNonUserCode]
		public uint IDLang
		{
			get
			{
				return _idLang;
			}
			set
			{
				if ((_idLang != value))
				{
					SendPropertyChanging();
					_idLang = value;
					SendPropertyChanged("IDLang");
				}
			}
		}

		[global::LinqToDB.Mapping.Column(Storage="_idRisk", Name="id_risk", DbType="int unsigned", IsPrimaryKey=true, CanBeNull=false), global::System.Diagnostics.DebuggerNonUserCode]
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
		/// varchar(20) is the shortest text column in these classes. The setter stores longer
		/// strings without complaint.
		/// </summary>
		[global::LinqToDB.Mapping.Column(Storage="_name", Name="name", DbType="varchar(20)", CanBeNull=false), global::System.Diagnostics.DebuggerNonUserCode]
		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				if ((_name != value))
				{
					SendPropertyChanging();
					_name = value;
					SendPropertyChanged("Name");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// With no PropertyChanging handler attached, the null test makes this method do nothing.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((PropertyChanging != null))
				PropertyChanging(this, emptyChangingEventArgs);
		}
		/// <summary>
		/// Overriding this in a subclass changes what every setter reports after a write, because
		/// all three call it.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((PropertyChanged != null))
				PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
		}

		private static readonly global::System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new global::System.ComponentModel.PropertyChangingEventArgs("");
	}
}
