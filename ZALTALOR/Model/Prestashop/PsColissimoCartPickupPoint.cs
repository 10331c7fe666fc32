/*
 * Maps one row of a cart-to-pickup-point table to an object whose three properties raise change
 * notifications. Each setter compares the new value with its backing field and, only when they
 * differ, raises PropertyChanging, stores the value, then raises PropertyChanged with the
 * property's name.
 */
using System;
using System.Linq.Expressions;
using LinqToDB.Mapping;
using System.Windows.Forms;
using System.ComponentModel;

namespace ZALTALOR.Model.Prestashop {
	/// <summary>
	/// No table name is given, so LinqToDB takes it from the class name.
	/// </summary>
	[Table]
	public class PsColissimoCartPickupPoint : INotifyPropertyChanging, INotifyPropertyChanged {
		private int _id_cart;
		private int _id_colissimo_pickup_point;
		private string _mobile_phone;

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[Column(Storage="_id_cart", Name="id_cart", DbType="int(11)", CanBeNull=false)]
		public int IdCart {
		    get {
				return this._id_cart;
		    }
		    set {
		    	// Equal values return early, so assigning the same cart id again raises neither
		    	// event.
		    	if(this._id_cart != value) {
		    		this.SendPropertyChanging();
					this._id_cart = value;
					this.SendPropertyChanged("IdCart");
		    	}
		    }
		}

		/// <summary>
		/// This column has the same name as PsColissimoPickupPoint.IdColissimoPickupPoint.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[Column(Storage="_id_colissimo_pickup_point", Name="id_colissimo_pickup_point", DbType="int(11)", CanBeNull=false)]
		public int IdColissimoPickupPoint {
		    get {
				return this._id_colissimo_pickup_point;
		    }
		    set {
		    	if(this._id_colissimo_pickup_point != value) {
		    		this.SendPropertyChanging();
					this._id_colissimo_pickup_point = value;
					this.SendPropertyChanged("IdColissimoPickupPoint");
		    	}
		    }
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[Column(Storage="_mobile_phone", Name="mobile_phone", DbType="varchar(50)")]
		public string MobilePhone {
		    get {
				return this._mobile_phone;
		    }
		    set {
		    	// String inequality compares content, so a different string instance with the same
		    	// characters raises no events, while going from null to an empty string counts as
		    	// a change.
		    	if (this._mobile_phone != value) {
		    		this.SendPropertyChanging();
		    		this._mobile_phone = value;
		    		this.SendPropertyChanged("MobilePhone");
		    	}
		    }
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void SendPropertyChanging() {
			if ((this.PropertyChanging != null)) {
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		protected virtual void SendPropertyChanged(String propertyName) {
			if ((this.PropertyChanged != null)) {
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}
}
