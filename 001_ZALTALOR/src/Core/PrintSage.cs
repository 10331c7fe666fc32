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
				bool flag = !string.IsNullOrEmpty(pdfPath);
				if (flag)
				{
					// Archiving needs the setting on and the root folder present; the source PDF
					// path is returned either way.
					bool flag2 = Global.GetConfig().ModuleGARDENIAInvoiceHistoryArchivePDFActive && Directory.Exists(Global.GetConfig().ModuleGARDENIAInvoiceHistoryArchivePDFFolder);
					if (flag2)
					{
						string archivePath = null;
						// Without a customer number no target path is built, so nothing is copied.
						bool flag3 = !string.IsNullOrWhiteSpace(CT_Num);
						if (flag3)
						{
							archivePath = Path.Combine(Global.GetConfig().ModuleGARDENIAInvoiceHistoryArchivePDFFolder, CT_Num);
							bool flag4 = !Directory.Exists(archivePath);
							if (flag4)
							{
								Directory.CreateDirectory(archivePath);
							}
							archivePath = Path.Combine(archivePath, "Invoice");
							Directory.CreateDirectory(archivePath);
							archivePath = Path.Combine(archivePath, Piece.DO_Piece + ".pdf");
						}
						bool flag5 = archivePath != null;
						if (flag5)
						{
							// Overwrites an earlier archived copy of the same piece.
							File.Copy(pdfPath, archivePath, true);
						}
					}
					return pdfPath;
				}
				return null;
			}
			catch (Exception ex)
			{
				// Any failure, including the copy, is mailed and yields null instead of the path.
				Error.SendMailError(ex.ToString());
				return null;
			}
		}
    }
}
