// Stand-in for Mono.Android's Android.Print (+ .Pdf) on a console "device", written from the app's callers.
// PrintManager.Print runs the app's PrintDocumentAdapter into DATA/print/<job>.pdf (see Android.StandIn.Device.Prints).
using System;
using Android.Content;
using Android.OS;
using Android.StandIn;

namespace Android.Print
{
    public enum PrintContentType { Document = 0 }

    public class PageRange : Java.Lang.Object
    {
        public PageRange(int start, int end) { Start = start; End = end; }
        public static PageRange AllPages { get; } = new PageRange(0, int.MaxValue);
        public int Start { get; }
        public int End { get; }
        public override string ToString() => Start == 0 && End == int.MaxValue ? "PageRange[all]" : "PageRange[" + Start + " - " + End + "]";
    }

    public class PrintAttributes : Java.Lang.Object
    {
        public class MediaSize : Java.Lang.Object
        {
            public MediaSize(string id, string label, int widthMils, int heightMils) { Id = id; Label = label; WidthMils = widthMils; HeightMils = heightMils; }
            public string Id { get; }
            public string Label { get; }
            public int WidthMils { get; }
            public int HeightMils { get; }
            public static MediaSize IsoA4 { get; } = new MediaSize("ISO_A4", "A4", 8270, 11690);
        }
        public class Builder : Java.Lang.Object
        {
            readonly PrintAttributes a = new PrintAttributes();
            public Builder SetMediaSize(MediaSize mediaSize) { a.mediaSize = mediaSize; return this; }
            public PrintAttributes Build() => a;
        }
        MediaSize mediaSize = MediaSize.IsoA4;
    }

    public class PrintDocumentInfo : Java.Lang.Object
    {
        public const int PageCountUnknown = -1;
        PrintDocumentInfo(string name) { Name = name; }
        public string Name { get; }
        public PrintContentType ContentType { get; private set; } = PrintContentType.Document;
        public int PageCount { get; private set; } = PageCountUnknown;
        public class Builder : Java.Lang.Object
        {
            readonly PrintDocumentInfo info;
            public Builder(string name) { if (string.IsNullOrEmpty(name)) throw new Java.Lang.IllegalArgumentException("name cannot be empty"); info = new PrintDocumentInfo(name); }
            public Builder SetContentType(PrintContentType type) { info.ContentType = type; return this; }
            public Builder SetPageCount(int pageCount) { info.PageCount = pageCount; return this; }
            public PrintDocumentInfo Build() => info;
        }
    }

    public abstract class PrintDocumentAdapter : Java.Lang.Object
    {
        protected PrintDocumentAdapter() { }
        public virtual void OnStart() { }
        public abstract void OnLayout(PrintAttributes oldAttributes, PrintAttributes newAttributes, CancellationSignal cancellationSignal, LayoutResultCallback callback, Bundle extras);
        public abstract void OnWrite(PageRange[] pages, ParcelFileDescriptor destination, CancellationSignal cancellationSignal, WriteResultCallback callback);
        public virtual void OnFinish() { }

        public class LayoutResultCallback : Java.Lang.Object
        {
            internal LayoutResultCallback() { }
            internal string StandInOutcome;
            internal PrintDocumentInfo StandInInfo;
            internal Action StandInNext;
            public virtual void OnLayoutFinished(PrintDocumentInfo info, bool changed) { StandInOutcome = "finished"; StandInInfo = info; var n = StandInNext; StandInNext = null; if (n != null) Device.Post(n, 0, this); }
            public virtual void OnLayoutCancelled() => StandInOutcome = "cancelled";
        }
        public class WriteResultCallback : Java.Lang.Object
        {
            internal WriteResultCallback() { }
            internal Action<string> StandInDone;
            void Done(string outcome) { var d = StandInDone; StandInDone = null; d?.Invoke(outcome); }
            public virtual void OnWriteFinished(PageRange[] pages) => Done("finished");
            public virtual void OnWriteFailed(string error) => Done("failed: " + error);
            public virtual void OnWriteCancelled() => Done("cancelled");
        }
    }

    public class PrintJobInfo : Java.Lang.Object
    {
        internal PrintJobInfo(string label) { Label = label; }
        public string Label { get; }
    }

    public class PrintJob : Java.Lang.Object
    {
        internal PrintJob(StandInPrint record) { Record = record; Info = new PrintJobInfo(record.JobName); }
        internal readonly StandInPrint Record;
        public PrintJobInfo Info { get; }
    }

    public class PrintManager : Java.Lang.Object
    {
        internal PrintManager() { }
        public PrintJob Print(string printJobName, PrintDocumentAdapter documentAdapter, PrintAttributes attributes)
            => new PrintJob(Device.StartPrint(printJobName, documentAdapter, attributes));
    }
}

namespace Android.Print.Pdf
{
    public class PrintedPdfDocument : Android.Graphics.Pdf.PdfDocument
    {
        readonly PrintAttributes attributes;
        /// <summary>
        /// The context is unused, and a null attributes argument falls back to a default
        /// PrintAttributes (ISO A4) in this stub, whereas Android's constructor reads the media
        /// size from the attributes and fails on null.
        /// </summary>
        public PrintedPdfDocument(Context context, PrintAttributes attributes) { this.attributes = attributes ?? new PrintAttributes(); }
    }
}
