/*
 * Maps one row of ps_cart_cart_rule for LinqToDB: two uint ids that together form a composite
 * primary key. The setters use the same compare, notify-changing, assign, notify-changed order as
 * the other models in this namespace. Neither id is an identity, so the caller sets both before an
 * insert.
 */
using System;
using System.ComponentModel;
using LinqToDB;
using LinqToDB.Mapping;

namespace ZALTALOR.Model.Prestashop
{
	/// <summary>
	/// Database table: <c>ps_cart_cart_rule</c>
	/// </summary>
	[Table("ps_cart_cart_rule")]
	public class PsCartCartRule : INotifyPropertyChanged, INotifyPropertyChanging
	{
		/// <summary>
		/// Database column: <c>id_cart</c>, Type: <c>int unsigned</c>
		/// </summary>
		[PrimaryKey, NotNull]
		[Column("id_cart", Storage="_idCart", DbType="int unsigned", CanBeNull=false)]
		public uint IDCart
		{
			get
			{
				return _idCart;
			}
			// Both properties carry PrimaryKey, so LinqToDB matches rows on the pair. Changing
			// either id on a loaded object retargets later updates or deletes to the pair's new
			// values.
			set 
			{
				if (_idCart != value)
				{
					SendPropertyChanging();
					_idCart = value;
					SendPropertyChanged("IDCart");
				}
			}
		}

		/// <summary>
		/// Database column: <c>id_cart_rule</c>, Type: <c>int unsigned</c>
		/// </summary>
		[PrimaryKey, NotNull]
		[Column("id_cart_rule", Storage="_idCartRule", DbType="int unsigned", CanBeNull=false)]
		public uint IDCartRule
		{
			get
			{
				return _idCartRule;
			}
			set 
			{
				if (_idCartRule != value)
				{
					SendPropertyChanging();
					_idCartRule = value;
					SendPropertyChanged("IDCartRule");
				}
			}
		}

		#region Associations

		#endregion

		#region Events
		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// This method uses a local delegate copy to guard against concurrent unsubscription, and
		/// it passes the shared args object with an empty property name.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			PropertyChangingEventHandler handler = PropertyChanging;
			if (handler != null)
				handler(this, emptyChangingEventArgs);
		}

		protected virtual void SendPropertyChanged(string propertyName)
		{
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null)
				handler(this, new PropertyChangedEventArgs(propertyName));
		}
		#endregion

		#region Privates
		private static readonly PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);

		private uint _idCart;
		private uint _idCartRule;
		#endregion
	}
}
