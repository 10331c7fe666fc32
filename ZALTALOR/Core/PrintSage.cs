/*
 * Returns the PDF path of a piece for a document type. When the archive option is on, it first
 * copies the file into an archive folder. Any exception is mailed through Error.SendMailError and
 * yields null.
 */
using ZALTALOR.Model.Sage;
using System;
using System.IO;

namespace ZALTALOR.Core
{
    public class PrintSage
    {
		public static string PrintSage_Extract(Piece Piece, uint DO_Type, string CT_Num)
		{
			try
			{
				string pdfPath = F_DOCENTETE.FileNamePdf(Piece, DO_Type);
				if (!string.IsNullOrEmpty(pdfPath))
				{
					// The archive root must already exist; only the CT_Num and Invoice subfolders
					// below it are created.
					if (Global.GetConfig().ModuleGARDENIAInvoiceHistoryArchivePDFActive && Directory.Exists(Global.GetConfig().ModuleGARDENIAInvoiceHistoryArchivePDFFolder))
					{
						string archivePath = null;
						// A blank CT_Num skips archiving but still returns the path.
						if (!string.IsNullOrWhiteSpace(CT_Num))
						{
							archivePath = Path.Combine(Global.GetConfig().ModuleGARDENIAInvoiceHistoryArchivePDFFolder, CT_Num);
							if (!Directory.Exists(archivePath))
							{
								Directory.CreateDirectory(archivePath);
							}
							archivePath = Path.Combine(archivePath, "Invoice");
							Directory.CreateDirectory(archivePath);
							archivePath = Path.Combine(archivePath, Piece.DO_Piece + ".pdf");
						}
						if (archivePath != null)
						{
							// Overwriting replaces any earlier archive of the same piece.
							File.Copy(pdfPath, archivePath, true);
						}
					}
					return pdfPath;
				}
				return null;
			}
			catch (Exception ex)
			{
				Error.SendMailError(ex.ToString());
				return null;
			}
		}
    }
}
