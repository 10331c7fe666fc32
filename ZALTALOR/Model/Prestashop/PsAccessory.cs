/*
 * Holds the two product ids of one row of a LinqToDB table as plain values, with no change events
 * and no declared primary key.
 */
using System.Diagnostics;

namespace ZALTALOR.Model.Prestashop
{
    /// <summary>
    /// None of the columns below is marked IsPrimaryKey, unlike the other entity classes in this
    /// folder.
    /// </summary>
    [global::LinqToDB.Mapping.TableAttribute()]
    public class PsAccessory
    {
        private uint _idProduct1;

        private uint _idProduct2;

        public PsAccessory()
        {
        }

        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_idProduct1", Name = "id_product_1", DbType = "int unsigned", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public uint IDProduct1
        {
            get
            {
                return this._idProduct1;
            }
            set
            {
                // The inequality test only skips a redundant write; with no event raised, the
                // outcome matches a plain assignment.
                if ((this._idProduct1 != value))
                {
                    this._idProduct1 = value;
                }
            }
        }

        [global::LinqToDB.Mapping.ColumnAttribute(Storage = "_idProduct2", Name = "id_product_2", DbType = "int unsigned", CanBeNull = false)]
        [DebuggerNonUserCode()]
        public uint IDProduct2
        {
            get
            {
                return this._idProduct2;
            }
            set
            {
                if ((this._idProduct2 != value))
                {
                    this._idProduct2 = value;
                }
            }
        }
    }
}
