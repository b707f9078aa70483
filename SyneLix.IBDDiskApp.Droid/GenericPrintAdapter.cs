/*
 * Prints a chart as a one-page PDF through Android's print framework. OnLayout creates a new
 * PrintedPdfDocument for the chosen attributes and reports a single page. OnWrite then draws the
 * chart on that page, copies the PDF bytes to the destination and closes the document. The
 * attributes and document fields carry state from layout to write.
 */
using Android.Content;
using Android.Graphics.Pdf;
using Android.OS;
using Android.Print;
using Android.Print.Pdf;
using Java.IO;
using Android.Runtime;
using SyneLix.IBDDiskApp.Droid.CustomViews;

namespace SyneLix.IBDDiskApp.Droid
{
    [Preserve(AllMembers = true)]
    public class GenericPrintAdapter : PrintDocumentAdapter
    {
        private Context context = null;
        /// <summary>
        /// Created by OnLayout, or by OnWrite when null, and set to null after every write or
        /// cancel so that a new one is built next time.
        /// </summary>
        private PrintedPdfDocument document = null;
        private PrintAttributes attributes = null;
        private Chart mChart;

        public GenericPrintAdapter(Context context, Chart mChart)
        {
            this.context = context;
            this.mChart = mChart;
        }

        #region PrintDocumentAdapter---------------------------------------------------
        public override void OnLayout(PrintAttributes oldAttributes, PrintAttributes newAttributes, CancellationSignal cancellationSignal, LayoutResultCallback callback, Bundle extras)
        {
            attributes = newAttributes;
            // The document is created before the cancel check, so even a cancelled layout replaces
            // the previous document.
            document = new PrintedPdfDocument(context, newAttributes);

            if (cancellationSignal.IsCanceled)
            {
                callback.OnLayoutCancelled();
                return;
            }
            
            PrintDocumentInfo documentInfo = new PrintDocumentInfo.Builder("AssessmentResult")
            .SetContentType(PrintContentType.Document)
            .SetPageCount(1)
            .Build();

            // Passing true tells the framework the content changed, so it asks for a new write.
            callback.OnLayoutFinished(documentInfo, true);   
        }

        public override void OnWrite(PageRange[] pages, ParcelFileDescriptor destination, CancellationSignal cancellationSignal, WriteResultCallback callback)
        {
            if (document == null)
                document = new PrintedPdfDocument(context, attributes);

            // The page uses fixed dimensions and page number 1 rather than sizes taken from
            // attributes.
            PdfDocument.PageInfo pageInfo = new PdfDocument.PageInfo.Builder(3508, 2480, 1).Create();
            PdfDocument.Page page = document.StartPage(pageInfo);

            // Checked after StartPage; on cancel the document is closed with the page still open
            // and discarded.
            if (cancellationSignal.IsCanceled)
            {
                callback.OnWriteCancelled();
                document.Close();
                document = null;
                return;
            }

            if (mChart != null)
            {
                // The chart draws itself onto the page; a null chart leaves the page blank.
                mChart.DrawPDF(page, context);
            }

            document.FinishPage(page);

            // The finally block closes the document on success and on IOException; the return
            // after a failure skips OnWriteFinished.
            try
            {
                WritePrintedPdfDoc(destination);
            }
            catch (Java.IO.IOException e)
            {
                callback.OnWriteFailed(e.ToString());
                return;
            }
            finally
            {
                document.Close();
                document = null;
            }

            // Reports the requested page ranges as written.
            callback.OnWriteFinished(pages);
        }
        #endregion

        /// <summary>
        /// Serializes the whole PDF into memory, then copies it to the destination descriptor
        /// through a FileOutputStream wrapped as a .NET Stream by OutputStreamInvoker.
        /// </summary>
        private void WritePrintedPdfDoc(ParcelFileDescriptor destination)
        {

            FileOutputStream fos = new FileOutputStream(destination.FileDescriptor);
            System.IO.Stream outputStream = new OutputStreamInvoker(fos);
            using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream())
            {
                document.WriteTo(memoryStream);
                var bytesArray = memoryStream.ToArray();
                outputStream.Write(bytesArray, 0, bytesArray.Length);
            }
        }
    }

}
