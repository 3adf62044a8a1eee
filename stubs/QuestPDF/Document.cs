// Stand-in for QuestPDF, which no package registry here serves: a small working replacement with
// only the types and members that PdfReportBuilder calls, written from those calls and not from
// QuestPDF's source. Pages are laid out top to bottom (Elements.cs) and drawn into a PDF by
// SkiaSharp's PDF document: header and footer on each page, content flowing onto new pages.
using QuestPDF.Elements;
using QuestPDF.Infrastructure;
using SkiaSharp;

namespace QuestPDF
{
    public static class Settings
    {
        /// <summary>Kept for the callers; the stand-in itself needs no licence.</summary>
        public static LicenseType? License { get; set; }
    }
}

namespace QuestPDF.Fluent
{
    public sealed class Document : IDocumentContainer
    {
        private readonly List<PageDescriptor> _pages = new();

        private Document()
        {
        }

        public static Document Create(Action<IDocumentContainer> handler)
        {
            var document = new Document();
            handler(document);
            return document;
        }

        void IDocumentContainer.Page(Action<PageDescriptor> handler)
        {
            var page = new PageDescriptor();
            handler(page);
            _pages.Add(page);
        }

        public void GeneratePdf(string path)
        {
            var ctx = new LayoutContext();
            var pages = _pages.SelectMany(page => Paginate(ctx, page).Select(content => (page, content))).ToList();

            using var stream = File.Create(path);
            using var pdf = SKDocument.CreatePdf(stream);
            ctx.TotalPages = pages.Count;
            for (int n = 0; n < pages.Count; n++)
            {
                var (page, content) = pages[n];
                ctx.PageNumber = n + 1;
                ctx.PageStyle = page.Style;
                ctx.Canvas = pdf.BeginPage(page.PageSize.Width, page.PageSize.Height);
                float width = page.PageSize.Width - page.MarginLeftValue - page.MarginRightValue;
                float headerHeight = page.HeaderSlot.Measure(ctx, width);
                float footerHeight = page.FooterSlot.Measure(ctx, width);
                float top = page.MarginTopValue, left = page.MarginLeftValue;
                float bottom = page.PageSize.Height - page.MarginBottomValue;

                page.BackgroundSlot.Draw(ctx, 0, 0, page.PageSize.Width, page.PageSize.Height);
                page.HeaderSlot.Draw(ctx, left, top, width, headerHeight);
                content?.Draw(ctx, left, top + headerHeight, width, bottom - footerHeight - top - headerHeight);
                page.FooterSlot.Draw(ctx, left, bottom - footerHeight, width, footerHeight);
                pdf.EndPage();
            }
            pdf.Close();
        }

        /// <summary>Cuts the page's content into the pieces that fit between header and footer.</summary>
        private static List<Element> Paginate(LayoutContext ctx, PageDescriptor page)
        {
            ctx.PageStyle = page.Style;
            float width = page.PageSize.Width - page.MarginLeftValue - page.MarginRightValue;
            var pieces = new List<Element>();
            Element remaining = page.ContentSlot;
            while (remaining != null)
            {
                ctx.PageNumber = pieces.Count + 1;
                float space = page.PageSize.Height - page.MarginTopValue - page.MarginBottomValue
                    - page.HeaderSlot.Measure(ctx, width) - page.FooterSlot.Measure(ctx, width);
                if (remaining.Measure(ctx, width) <= space)
                {
                    pieces.Add(remaining);
                    break;
                }
                var (head, tail) = remaining.Split(ctx, width, space);
                if (head == null)
                {
                    ctx.Force = true;
                    (head, tail) = remaining.Split(ctx, width, space);
                    ctx.Force = false;
                }
                // Content that cannot be cut at all is drawn on one page and overflows it.
                pieces.Add(head ?? remaining);
                remaining = head == null ? null : tail;
            }
            return pieces;
        }
    }
}
