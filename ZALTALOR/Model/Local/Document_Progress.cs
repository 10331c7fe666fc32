/*
 * Holds a document reference (CT_Num, DO_Piece, DO_Type) and a free comment, and raises
 * PropertyChanged so bound views refresh. StringProgress joins these into one display line. Each
 * setter first stores the value in its public backing field and then notifies, so writing those
 * fields directly sends no notification.
 */
using System.ComponentModel;

namespace ZALTALOR.Model.Local
{
    public class Document_Progress : INotifyPropertyChanged
    {
        // Variables
        public string _CT_Num = string.Empty;
        public string _DO_Piece = string.Empty;

        public short _DO_Type = 0;
        public string _Comment = string.Empty;

        // Fonctions
        public string CT_Num
        {
            get
            {
                return this._CT_Num;
            }
            set
            {
                _CT_Num = value;
                OnPropertyChanged("CT_Num");
            }
        }
        public string DO_Piece
        {
            get
            {
                return this._DO_Piece;
            }
            set
            {
                _DO_Piece = value;
                OnPropertyChanged("DO_Piece");
            }
        }
        public short DO_Type
        {
            get
            {
                return this._DO_Type;
            }
            set
            {
                _DO_Type = value;
                OnPropertyChanged("DO_Type");
            }
        }
        public string Comment
        {
            get
            {
                return this._Comment;
            }
            set
            {
                // A null comment is stored as an empty string, so StringProgress and other readers
                // never see null.
                this._Comment = value != null ? value : string.Empty;
                OnPropertyChanged("Comment");
                // StringProgress is built from Comment, so listeners of StringProgress are told to
                // re-read it as well.
                OnPropertyChanged("StringProgress");
            }
        }

        public Document_Progress() { }
        /// <summary>
        /// Copies CT_Num, DO_Piece and Comment through their setters, so each copied value raises
        /// its change event on the new instance; DO_Type keeps its default of 0.
        /// </summary>
        public Document_Progress(Document_Progress source)
        {
            CT_Num = source.CT_Num;
            DO_Piece = source.DO_Piece;
            Comment = source.Comment;
        }
        public string StringProgress
        {
            get
            {
                // Example: CT_Num "C1", DO_Piece "P9" and Comment "late" give "C1 - P9 : late"; a
                // blank CT_Num gives "P9 : late", and a blank Comment drops the " : " part.
                return (!string.IsNullOrWhiteSpace(CT_Num) ? CT_Num + " - " + DO_Piece : DO_Piece)
                    + (!string.IsNullOrWhiteSpace(Comment) ? " : " + Comment : string.Empty);
            }
            // Any value assigned here is discarded; the text is recomputed from the other
            // properties on every read.
            set { }
        }
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string propertyName)
        {
            // Nothing is raised when no handler is attached.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
