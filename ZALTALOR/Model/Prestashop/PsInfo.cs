/*
 * Maps a LinqToDB entity with an unsigned key generated by the database and an optional shop id.
 * It raises PropertyChanging and PropertyChanged around each real change of value.
 */
using System.ComponentModel;
using System.Diagnostics;
using LinqToDB;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{ 
	[Table]
	public class PsInfo : INotifyPropertyChanging, INotifyPropertyChanged
	{


		#region IDInfo

		private uint _idInfo;

		[Column      (Storage="_idInfo", Name="id_info", DbType="int unsigned", IsPrimaryKey=true, IsIdentity=true, CanBeNull=false)]
		[DebuggerNonUserCode]
		public uint IDInfo
		{
			get { return _idInfo; }
			set { if (_idInfo != value) { SendPropertyChanging(); _idInfo = value; SendPropertyChanged("IDInfo"); } }
		}

		#endregion


		#region IDShop

		private uint? _idShop;

		[Column      (Storage="_idShop", Name="id_shop", DbType="int unsigned")]
		[DebuggerNonUserCode]
		public uint? IDShop
		{
			get { return _idShop; }
			// Comparison on uint? is lifted: going from null to null raises no events, while going
			// from null to 0 counts as a change and notifies.
			set { if (_idShop != value) { SendPropertyChanging(); _idShop = value; SendPropertyChanged("IDShop"); } }
		}

		#endregion
		#region INotifyPropertyChanging
        
		public event PropertyChangingEventHandler    PropertyChanging;
		
		protected virtual void SendPropertyChanging()
		{
			// Copying the delegate to a local means a handler removed between the null check and
			// the call cannot cause a null invocation.
			var handler = PropertyChanging;
			if (handler != null) handler(this, emptyChangingEventArgs);
		}
		
		static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);

		#endregion
		#region INotifyPropertyChanged

		public event PropertyChangedEventHandler     PropertyChanged;

		protected virtual void SendPropertyChanged(string propertyName)
		{
			var handler = PropertyChanged;
			if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
		}

		#endregion
	}
}
