// Stand-in for QuestPDF, which no package registry here serves: a small top-to-bottom layout
// written from PdfReportBuilder's calls, not from QuestPDF's source. This file holds the layout
// elements behind the fluent API; SkiaSharp draws them into a PDF (see Document.cs).
using System.Text.RegularExpressions;
using QuestPDF.Infrastructure;
using SkiaSharp;

namespace QuestPDF.Elements
{
    /// <summary>What one layout pass knows: the page's text style, the page number and the canvas.</summary>
    internal sealed class LayoutContext
    {
        public TextStyle PageStyle = new();
        public int PageNumber = 1;
        public int TotalPages = 1;
        public SKCanvas Canvas;
        /// <summary>Set when nothing fits at the top of a page: splits then take at least one piece.</summary>
        public bool Force;
    }

    internal abstract class Element
    {
        /// <summary>Height that the element takes at this width.</summary>
        public abstract float Measure(LayoutContext ctx, float width);

        /// <summary>Width that the element asks for when it may take up to maxWidth.</summary>
        public virtual float PreferredWidth(LayoutContext ctx, float maxWidth) => maxWidth;

        public abstract void Draw(LayoutContext ctx, float x, float y, float width, float height);

        /// <summary>
        /// Splits the element into a part that fits in space and the rest; a null head means that
        /// nothing of it fits. Elements that cannot be split move whole to the next page.
        /// </summary>
        public virtual (Element Head, Element Tail) Split(LayoutContext ctx, float width, float space) => (null, this);

        /// <summary>
        /// Constant sizes are widths; relative sizes share what is left in proportion to their size.
        /// </summary>
        internal static float[] Distribute(IEnumerable<(bool Constant, float Size)> parts, float width)
        {
            var list = parts.ToList();
            float fixedWidth = list.Where(p => p.Constant).Sum(p => p.Size);
            float relative = list.Where(p => !p.Constant).Sum(p => p.Size);
            float free = Math.Max(0, width - fixedWidth);
            return list.Select(p => p.Constant ? p.Size : relative > 0 ? free * p.Size / relative : 0).ToArray();
        }

        /// <summary>
        /// A null or unparseable colour draws as black here, while QuestPDF rejects a colour string
        /// it cannot parse with an exception.
        /// </summary>
        internal static SKColor ParseColor(string hex) =>
            hex != null && SKColor.TryParse(hex, out var color) ? color : SKColors.Black;
    }

    /// <summary>A slot that holds at most one child; the wrappers below derive from it.</summary>
    internal class Container : Element, IContainer
    {
        public Element Child;

        /// <summary>Width that the child gets inside a box of this width.</summary>
        protected virtual float InnerWidth(LayoutContext ctx, float width) => width;
        protected virtual float ExtraHeight => 0;

        public override float Measure(LayoutContext ctx, float width) =>
            (Child?.Measure(ctx, InnerWidth(ctx, width)) ?? 0) + ExtraHeight;

        public override float PreferredWidth(LayoutContext ctx, float maxWidth) =>
            Child == null ? 0 : Child.PreferredWidth(ctx, InnerWidth(ctx, maxWidth)) + (maxWidth - InnerWidth(ctx, maxWidth));

        public override void Draw(LayoutContext ctx, float x, float y, float width, float height) =>
            Child?.Draw(ctx, x, y, width, height);

        public override (Element Head, Element Tail) Split(LayoutContext ctx, float width, float space)
        {
            if (Child == null) return (null, this);
            var (head, tail) = Child.Split(ctx, InnerWidth(ctx, width), space - ExtraHeight);
            if (head == null) return (null, this);
            return (WithChild(head), tail == null ? null : WithChild(tail));
        }

        protected Container WithChild(Element child)
        {
            var copy = (Container)MemberwiseClone();
            copy.Child = child;
            return copy;
        }
    }

    internal sealed class PaddingElement : Container
    {
        public float Left, Top, Right, Bottom;

        protected override float InnerWidth(LayoutContext ctx, float width) => Math.Max(0, width - Left - Right);
        protected override float ExtraHeight => Top + Bottom;

        public override void Draw(LayoutContext ctx, float x, float y, float width, float height) =>
            Child?.Draw(ctx, x + Left, y + Top, InnerWidth(ctx, width), Math.Max(0, height - Top - Bottom));
    }

    internal sealed class BackgroundElement : Container
    {
        public string Color;

        public override void Draw(LayoutContext ctx, float x, float y, float width, float height)
        {
            using var paint = new SKPaint { Color = ParseColor(Color), Style = SKPaintStyle.Fill };
            ctx.Canvas.DrawRect(x, y, width, height, paint);
            base.Draw(ctx, x, y, width, height);
        }
    }

    internal sealed class BorderElement : Container
    {
        public float Left, Top, Right, Bottom;
        public string Color = "#000000";

        public override void Draw(LayoutContext ctx, float x, float y, float width, float height)
        {
            base.Draw(ctx, x, y, width, height);
            using var paint = new SKPaint { Color = ParseColor(Color), Style = SKPaintStyle.Fill };
            // Each side is a strip centred on the edge of the box.
            if (Top > 0) ctx.Canvas.DrawRect(x - Left / 2, y - Top / 2, width + (Left + Right) / 2, Top, paint);
            if (Bottom > 0) ctx.Canvas.DrawRect(x - Left / 2, y + height - Bottom / 2, width + (Left + Right) / 2, Bottom, paint);
            if (Left > 0) ctx.Canvas.DrawRect(x - Left / 2, y - Top / 2, Left, height + (Top + Bottom) / 2, paint);
            if (Right > 0) ctx.Canvas.DrawRect(x + width - Right / 2, y - Top / 2, Right, height + (Top + Bottom) / 2, paint);
        }
    }

    internal enum Horizontal { None, Left, Center, Right }

    /// <summary>Gives the child only the size it asks for and places it in the box.</summary>
    internal sealed class AlignElement : Container
    {
        public Horizontal H;
        public bool Middle;

        protected override float InnerWidth(LayoutContext ctx, float width) =>
            H == Horizontal.None || Child == null ? width : Math.Min(width, Child.PreferredWidth(ctx, width));

        public override float PreferredWidth(LayoutContext ctx, float maxWidth) => Child?.PreferredWidth(ctx, maxWidth) ?? 0;

        public override void Draw(LayoutContext ctx, float x, float y, float width, float height)
        {
            if (Child == null) return;
            float w = InnerWidth(ctx, width);
            float h = Middle ? Math.Min(height, Child.Measure(ctx, w)) : height;
            float dx = H switch { Horizontal.Center => (width - w) / 2, Horizontal.Right => width - w, _ => 0 };
            Child.Draw(ctx, x + dx, y + (height - h) / 2, w, h);
        }
    }

    internal sealed class WidthElement : Container
    {
        public float Width;

        protected override float InnerWidth(LayoutContext ctx, float width) => Math.Min(Width, width);

        public override float PreferredWidth(LayoutContext ctx, float maxWidth) => Math.Min(Width, maxWidth);

        public override void Draw(LayoutContext ctx, float x, float y, float width, float height) =>
            Child?.Draw(ctx, x, y, InnerWidth(ctx, width), height);
    }

    internal sealed class HeightElement : Container
    {
        public float Height;

        public override float Measure(LayoutContext ctx, float width) => Height;

        public override (Element Head, Element Tail) Split(LayoutContext ctx, float width, float space) => (null, this);

        public override void Draw(LayoutContext ctx, float x, float y, float width, float height) =>
            Child?.Draw(ctx, x, y, width, Height);
    }

    /// <summary>Forces the rest of its column onto a new page.</summary>
    internal sealed class PageBreakElement : Element
    {
        public override float Measure(LayoutContext ctx, float width) => float.PositiveInfinity;
        public override float PreferredWidth(LayoutContext ctx, float maxWidth) => 0;
        public override void Draw(LayoutContext ctx, float x, float y, float width, float height) { }
    }

    internal sealed class ColumnElement : Element
    {
        public List<Container> Items = new();

        public override float Measure(LayoutContext ctx, float width) => Items.Sum(i => i.Measure(ctx, width));

        public override float PreferredWidth(LayoutContext ctx, float maxWidth) =>
            Items.Count == 0 ? 0 : Items.Max(i => i.PreferredWidth(ctx, maxWidth));

        public override void Draw(LayoutContext ctx, float x, float y, float width, float height)
        {
            foreach (var item in Items)
            {
                float h = item.Measure(ctx, width);
                item.Draw(ctx, x, y, width, h);
                y += h;
            }
        }

        public override (Element Head, Element Tail) Split(LayoutContext ctx, float width, float space)
        {
            var head = new List<Container>();
            float used = 0;
            for (int i = 0; i < Items.Count; i++)
            {
                var item = Items[i];
                if (item.Child is PageBreakElement)
                {
                    // A break at the top of a page has nothing to push away.
                    if (head.Count == 0) continue;
                    return (Of(head), Of(Items.Skip(i + 1)));
                }
                float h = item.Measure(ctx, width);
                if (used + h <= space)
                {
                    head.Add(item);
                    used += h;
                    continue;
                }
                var (part, rest) = item.Split(ctx, width, space - used);
                IEnumerable<Container> tail = Items.Skip(i + 1);
                if (part != null)
                {
                    head.Add(Slot(part));
                    if (rest != null) tail = tail.Prepend(Slot(rest));
                }
                // On a page where nothing fits, the first item goes on it whole rather than stalling.
                else if (head.Count == 0 && ctx.Force) head.Add(item);
                else if (head.Count == 0) return (null, this);
                else tail = tail.Prepend(item);
                return (Of(head), tail.Any() ? Of(tail) : null);
            }
            return (Of(head), null);
        }

        private static Container Slot(Element e) => e as Container ?? new Container { Child = e };
        private static ColumnElement Of(IEnumerable<Container> items) => new() { Items = items.ToList() };
    }

    internal sealed class RowElement : Element
    {
        public List<(bool Constant, float Size, Container Slot)> Items = new();

        private float[] Widths(float width) => Distribute(Items.Select(i => (i.Constant, i.Size)), width);

        public override float Measure(LayoutContext ctx, float width)
        {
            var widths = Widths(width);
            return Items.Count == 0 ? 0 : Items.Select((i, n) => i.Slot.Measure(ctx, widths[n])).Max();
        }

        public override void Draw(LayoutContext ctx, float x, float y, float width, float height)
        {
            var widths = Widths(width);
            for (int n = 0; n < Items.Count; n++)
            {
                Items[n].Slot.Draw(ctx, x, y, widths[n], height);
                x += widths[n];
            }
        }
    }

    internal sealed class TableElement : Element
    {
        public List<(bool Constant, float Size)> Columns = new();
        public List<Container> HeaderCells = new();
        public List<Container> Cells = new();
        private int _skipRows;

        private float[] Widths(float width) => Distribute(Columns, width);

        /// <summary>Cells fill the rows left to right, one row per column count.</summary>
        private static List<List<Container>> Rows(List<Container> cells, int columns) =>
            cells.Select((c, n) => (c, n)).GroupBy(p => p.n / Math.Max(1, columns)).Select(g => g.Select(p => p.c).ToList()).ToList();

        private static float RowHeight(LayoutContext ctx, List<Container> row, float[] widths) =>
            row.Select((c, n) => c.Measure(ctx, widths[n])).DefaultIfEmpty(0).Max();

        public override float Measure(LayoutContext ctx, float width)
        {
            var widths = Widths(width);
            return Rows(HeaderCells, Columns.Count).Concat(Rows(Cells, Columns.Count).Skip(_skipRows)).Sum(r => RowHeight(ctx, r, widths));
        }

        public override (Element Head, Element Tail) Split(LayoutContext ctx, float width, float space)
        {
            var widths = Widths(width);
            float used = Rows(HeaderCells, Columns.Count).Sum(r => RowHeight(ctx, r, widths));
            var rows = Rows(Cells, Columns.Count);
            int fit = 0;
            for (int n = _skipRows; n < rows.Count; n++, fit++)
            {
                float h = RowHeight(ctx, rows[n], widths);
                if (used + h > space) break;
                used += h;
            }
            // A row taller than a whole page is forced onto it and overflows here, where QuestPDF
            // raises a layout exception for content that never fits.
            if (fit == 0 && ctx.Force && _skipRows < rows.Count) fit = 1;
            if (fit == 0) return (null, this);
            // The head shows only its rows; the tail starts after them and repeats the header.
            var head = (TableElement)MemberwiseClone();
            head.Cells = rows.Take(_skipRows + fit).SelectMany(r => r).ToList();
            var tail = (TableElement)MemberwiseClone();
            tail._skipRows = _skipRows + fit;
            return (head, tail._skipRows >= rows.Count ? null : tail);
        }

        public override void Draw(LayoutContext ctx, float x, float y, float width, float height)
        {
            var widths = Widths(width);
            foreach (var row in Rows(HeaderCells, Columns.Count).Concat(Rows(Cells, Columns.Count).Skip(_skipRows)))
            {
                float h = RowHeight(ctx, row, widths), cx = x;
                for (int n = 0; n < row.Count; n++)
                {
                    row[n].Draw(ctx, cx, y, widths[n], h);
                    cx += widths[n];
                }
                y += h;
            }
        }
    }

    internal sealed class LineElement : Element
    {
        public float Thickness;
        public string Color = "#000000";

        public override float Measure(LayoutContext ctx, float width) => Thickness;

        public override void Draw(LayoutContext ctx, float x, float y, float width, float height)
        {
            using var paint = new SKPaint { Color = ParseColor(Color), Style = SKPaintStyle.Fill };
            ctx.Canvas.DrawRect(x, y, width, Thickness, paint);
        }
    }

    internal sealed class ImageElement : Element
    {
        public SKImage Image;
        /// <summary>True: the image fits inside its box; false: it takes the full width.</summary>
        public bool FitArea;

        public override float Measure(LayoutContext ctx, float width) => width * Image.Height / Image.Width;

        public override void Draw(LayoutContext ctx, float x, float y, float width, float height)
        {
            float scale = FitArea ? Math.Min(width / Image.Width, height / Image.Height) : width / Image.Width;
            float w = Image.Width * scale, h = Image.Height * scale;
            var box = FitArea ? SKRect.Create(x + (width - w) / 2, y + (height - h) / 2, w, h) : SKRect.Create(x, y, w, h);
            ctx.Canvas.DrawImage(Image, box, new SKSamplingOptions(SKFilterMode.Linear, SKMipmapMode.Linear));
        }
    }

    internal enum SpanKind { Text, PageNumber, TotalPages }

    internal sealed class Span
    {
        public string Text;
        public SpanKind Kind;
        public TextStyle Style = new();
    }

    /// <summary>A paragraph of spans, wrapped at word boundaries and at line breaks.</summary>
    internal sealed class TextElement : Element
    {
        public List<Span> Spans = new();
        public TextStyle DefaultStyle = new();
        private int _skipLines;
        private int _takeLines = int.MaxValue;

        private sealed record Piece(string Text, SKFont Font, SKColor Color, float X);
        private sealed record Line(List<Piece> Pieces, float Width, float Ascent, float Height);

        private static readonly Dictionary<(string, int, bool), SKTypeface> Typefaces = new();

        private static SKFont Font(TextStyle style)
        {
            var key = (style.Family ?? "", style.Weight ?? 400, style.IsItalic ?? false);
            if (!Typefaces.TryGetValue(key, out var typeface))
            {
                var fontStyle = new SKFontStyle(key.Item2, (int)SKFontStyleWidth.Normal, key.Item3 ? SKFontStyleSlant.Italic : SKFontStyleSlant.Upright);
                typeface = SKTypeface.FromFamilyName(style.Family, fontStyle) ?? SKTypeface.Default;
                Typefaces[key] = typeface;
            }
            return new SKFont(typeface, style.Size ?? 12);
        }

        private List<Line> Layout(LayoutContext ctx, float width)
        {
            var lines = new List<Line>();
            var pieces = new List<Piece>();
            float x = 0, ascent = 0, descent = 0;

            void EndLine()
            {
                lines.Add(new Line(pieces, x, ascent, ascent + descent));
                pieces = new List<Piece>();
                x = ascent = descent = 0;
            }

            foreach (var span in Spans)
            {
                var style = TextStyle.Base.Merge(ctx.PageStyle).Merge(DefaultStyle).Merge(span.Style);
                var font = Font(style);
                var color = Element.ParseColor(style.Color);
                string text = span.Kind switch
                {
                    SpanKind.PageNumber => ctx.PageNumber.ToString(),
                    SpanKind.TotalPages => ctx.TotalPages.ToString(),
                    _ => span.Text ?? "",
                };
                foreach (var token in Regex.Split(text.Replace("\r\n", "\n"), @"(\n| )"))
                {
                    if (token.Length == 0) continue;
                    if (token == "\n")
                    {
                        if (pieces.Count == 0) { ascent = -font.Metrics.Ascent; descent = font.Metrics.Descent; }
                        EndLine();
                        continue;
                    }
                    float w = font.MeasureText(token);
                    if (x + w > width && pieces.Count > 0)
                    {
                        EndLine();
                        if (token == " ") continue;
                    }
                    pieces.Add(new Piece(token, font, color, x));
                    x += w;
                    ascent = Math.Max(ascent, -font.Metrics.Ascent);
                    descent = Math.Max(descent, font.Metrics.Descent);
                }
            }
            if (pieces.Count > 0) EndLine();
            return lines.Skip(_skipLines).Take(_takeLines).ToList();
        }

        public override float Measure(LayoutContext ctx, float width) => Layout(ctx, width).Sum(l => l.Height);

        public override float PreferredWidth(LayoutContext ctx, float maxWidth) =>
            Math.Min(maxWidth, Layout(ctx, maxWidth).Select(l => l.Width).DefaultIfEmpty(0).Max() + 0.01f);

        public override (Element Head, Element Tail) Split(LayoutContext ctx, float width, float space)
        {
            var lines = Layout(ctx, width);
            int fit = 0;
            for (float used = 0; fit < lines.Count && used + lines[fit].Height <= space; fit++) used += lines[fit].Height;
            // When Force is set, a line taller than the page still goes on it and overflows.
            // QuestPDF reports content that cannot fit even on an empty page as a layout exception
            // instead.
            if (fit == 0 && ctx.Force && lines.Count > 0) fit = 1;
            if (fit == 0) return (null, this);
            var head = (TextElement)MemberwiseClone();
            head._takeLines = fit;
            var tail = (TextElement)MemberwiseClone();
            tail._skipLines = _skipLines + fit;
            tail._takeLines = _takeLines == int.MaxValue ? int.MaxValue : _takeLines - fit;
            return (head, fit < lines.Count ? tail : null);
        }

        public override void Draw(LayoutContext ctx, float x, float y, float width, float height)
        {
            foreach (var line in Layout(ctx, width))
            {
                foreach (var piece in line.Pieces)
                {
                    using var paint = new SKPaint { Color = piece.Color, IsAntialias = true };
                    ctx.Canvas.DrawText(piece.Text, x + piece.X, y + line.Ascent, SKTextAlign.Left, piece.Font, paint);
                }
                y += line.Height;
            }
        }
    }
}
