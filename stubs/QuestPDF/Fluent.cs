// Stand-in for QuestPDF, which no package registry here serves: only the types and members that
// PdfReportBuilder calls, written from those calls and not from QuestPDF's source. This file holds
// the fluent descriptors and container extensions; Elements.cs lays them out.
using QuestPDF.Elements;
using QuestPDF.Infrastructure;
using SkiaSharp;

namespace QuestPDF.Infrastructure
{
    /// <summary>A place in the layout that takes one element.</summary>
    public interface IContainer
    {
    }

    public interface IDocumentContainer
    {
        void Page(Action<Fluent.PageDescriptor> handler);
    }

    public enum LicenseType
    {
        /// <summary>
        /// Only Professional is defined here; QuestPDF's LicenseType also has Community and
        /// Enterprise.
        /// </summary>
        Professional,
    }

    /// <summary>A text style whose unset values come from the style around it.</summary>
    public sealed class TextStyle
    {
        internal float? Size;
        internal string Family;
        internal string Color;
        internal int? Weight;
        internal bool? IsItalic;

        internal static readonly TextStyle Base = new() { Size = 12, Color = "#000000", Weight = 400, IsItalic = false };

        private TextStyle With(Action<TextStyle> change)
        {
            var copy = (TextStyle)MemberwiseClone();
            change(copy);
            return copy;
        }

        internal TextStyle Merge(TextStyle over) => With(s =>
        {
            s.Size = over.Size ?? Size;
            s.Family = over.Family ?? Family;
            s.Color = over.Color ?? Color;
            s.Weight = over.Weight ?? Weight;
            s.IsItalic = over.IsItalic ?? IsItalic;
        });

        public TextStyle FontSize(float size) => With(s => s.Size = size);
        public TextStyle FontFamily(string family) => With(s => s.Family = family);
        public TextStyle FontColor(string color) => With(s => s.Color = color);
        internal TextStyle FontWeight(int weight) => With(s => s.Weight = weight);
        internal TextStyle Italic() => With(s => s.IsItalic = true);
    }
}

namespace QuestPDF.Helpers
{
    public readonly record struct PageSize(float Width, float Height);

    public static class PageSizes
    {
        public static readonly PageSize Letter = new(612, 792);
    }

    /// <summary>Colours as hex text, from the Material Design palette.</summary>
    public static class Colors
    {
        public const string White = "#FFFFFF";
        public const string Black = "#000000";

        public static class Grey
        {
            public const string Lighten4 = "#F5F5F5";
            public const string Lighten2 = "#E0E0E0";
            public const string Lighten1 = "#BDBDBD";
            public const string Darken1 = "#757575";
            public const string Darken2 = "#616161";
        }

        public static class Red
        {
            public const string Lighten5 = "#FFEBEE";
            public const string Medium = "#F44336";
            public const string Darken2 = "#D32F2F";
        }
    }
}

namespace QuestPDF.Fluent
{
    using QuestPDF.Helpers;

    public sealed class PageDescriptor
    {
        internal PageSize PageSize = PageSizes.Letter;
        internal float MarginLeftValue, MarginRightValue, MarginTopValue, MarginBottomValue;
        internal TextStyle Style = new();
        internal readonly Container BackgroundSlot = new(), HeaderSlot = new(), ContentSlot = new(), FooterSlot = new();

        public void Size(float width, float height) => PageSize = new PageSize(width, height);
        public void Size(PageSize size) => PageSize = size;
        public void Margin(float value) { MarginHorizontal(value); MarginTopValue = MarginBottomValue = value; }
        public void MarginHorizontal(float value) => MarginLeftValue = MarginRightValue = value;
        public void MarginTop(float value) => MarginTopValue = value;
        public void MarginBottom(float value) => MarginBottomValue = value;
        public void DefaultTextStyle(Func<TextStyle, TextStyle> style) => Style = style(new TextStyle());

        /// <summary>Drawn behind everything, over the whole page.</summary>
        public IContainer Background() => BackgroundSlot;
        /// <summary>Repeated at the top of every page.</summary>
        public IContainer Header() => HeaderSlot;
        /// <summary>Flows over as many pages as it needs.</summary>
        public IContainer Content() => ContentSlot;
        /// <summary>Repeated at the bottom of every page.</summary>
        public IContainer Footer() => FooterSlot;
    }

    public sealed class ColumnDescriptor
    {
        internal readonly ColumnElement Column = new();

        public IContainer Item()
        {
            var slot = new Container();
            Column.Items.Add(slot);
            return slot;
        }
    }

    public sealed class RowDescriptor
    {
        internal readonly RowElement Row = new();

        private IContainer Add(bool constant, float size)
        {
            var slot = new Container();
            Row.Items.Add((constant, size, slot));
            return slot;
        }

        public IContainer RelativeItem(float size) => Add(false, size);
        public IContainer ConstantItem(float size) => Add(true, size);
    }

    public sealed class TableColumnsDefinitionDescriptor
    {
        internal readonly List<(bool Constant, float Size)> Columns = new();

        public void ConstantColumn(float width) => Columns.Add((true, width));
        public void RelativeColumn(float size) => Columns.Add((false, size));
    }

    public sealed class TableCellDescriptor
    {
        internal readonly List<Container> Cells;

        internal TableCellDescriptor(List<Container> cells) => Cells = cells;

        public IContainer Cell()
        {
            var slot = new Container();
            Cells.Add(slot);
            return slot;
        }
    }

    public sealed class TableDescriptor
    {
        internal readonly TableElement Table = new();

        public void ColumnsDefinition(Action<TableColumnsDefinitionDescriptor> handler)
        {
            var columns = new TableColumnsDefinitionDescriptor();
            handler(columns);
            Table.Columns = columns.Columns;
        }

        /// <summary>Header cells are repeated at the top of each page that the table reaches.</summary>
        public void Header(Action<TableCellDescriptor> handler) => handler(new TableCellDescriptor(Table.HeaderCells));

        public IContainer Cell() => new TableCellDescriptor(Table.Cells).Cell();
    }

    /// <summary>One run of text; its style setters change it in place.</summary>
    public sealed class TextSpanDescriptor
    {
        internal readonly Span Span;

        internal TextSpanDescriptor(Span span) => Span = span;

        private TextSpanDescriptor Set(Func<TextStyle, TextStyle> change)
        {
            Span.Style = change(Span.Style);
            return this;
        }

        public TextSpanDescriptor FontSize(float size) => Set(s => s.FontSize(size));
        public TextSpanDescriptor FontFamily(string family) => Set(s => s.FontFamily(family));
        public TextSpanDescriptor FontColor(string color) => Set(s => s.FontColor(color));
        public TextSpanDescriptor SemiBold() => Set(s => s.FontWeight(600));
        public TextSpanDescriptor Bold() => Set(s => s.FontWeight(700));
        public TextSpanDescriptor Italic() => Set(s => s.Italic());
    }

    public sealed class TextDescriptor
    {
        internal readonly TextElement Text = new();

        public void DefaultTextStyle(Func<TextStyle, TextStyle> style) => Text.DefaultStyle = style(new TextStyle());

        public TextSpanDescriptor Span(string text) => Add(SpanKind.Text, text);
        public TextSpanDescriptor CurrentPageNumber() => Add(SpanKind.PageNumber, null);
        public TextSpanDescriptor TotalPages() => Add(SpanKind.TotalPages, null);

        private TextSpanDescriptor Add(SpanKind kind, string text)
        {
            var span = new Span { Kind = kind, Text = text };
            Text.Spans.Add(span);
            return new TextSpanDescriptor(span);
        }
    }

    public sealed class ImageDescriptor
    {
        internal readonly ImageElement Image;

        internal ImageDescriptor(ImageElement image) => Image = image;

        public void FitArea() => Image.FitArea = true;
        public void FitWidth() => Image.FitArea = false;
    }

    public sealed class LineDescriptor
    {
        internal readonly LineElement Line;

        internal LineDescriptor(LineElement line) => Line = line;

        public LineDescriptor LineColor(string color)
        {
            Line.Color = color;
            return this;
        }
    }

    public static class ContainerExtensions
    {
        /// <summary>
        /// Put replaces any child the slot already has, so a second call on the same container
        /// silently drops the first element. QuestPDF throws when a single-child container is given
        /// a second child.
        /// </summary>
        private static T Put<T>(IContainer container, T element) where T : Element
        {
            ((Container)container).Child = element;
            return element;
        }

        private static IContainer Pad(IContainer c, float left, float top, float right, float bottom) =>
            Put(c, new PaddingElement { Left = left, Top = top, Right = right, Bottom = bottom });

        public static IContainer Padding(this IContainer c, float value) => Pad(c, value, value, value, value);
        public static IContainer PaddingTop(this IContainer c, float value) => Pad(c, 0, value, 0, 0);
        public static IContainer PaddingBottom(this IContainer c, float value) => Pad(c, 0, 0, 0, value);
        public static IContainer PaddingLeft(this IContainer c, float value) => Pad(c, value, 0, 0, 0);
        public static IContainer PaddingHorizontal(this IContainer c, float value) => Pad(c, value, 0, value, 0);
        public static IContainer PaddingVertical(this IContainer c, float value) => Pad(c, 0, value, 0, value);

        public static IContainer Border(this IContainer c, float width) =>
            Put(c, new BorderElement { Left = width, Top = width, Right = width, Bottom = width });

        public static IContainer BorderBottom(this IContainer c, float width) => Put(c, new BorderElement { Bottom = width });

        /// <summary>Colours the border that the previous call made.</summary>
        public static IContainer BorderColor(this IContainer c, string color)
        {
            var border = c as BorderElement ?? Put(c, new BorderElement());
            border.Color = color;
            return border;
        }

        public static IContainer Background(this IContainer c, string color) => Put(c, new BackgroundElement { Color = color });

        public static IContainer AlignLeft(this IContainer c) => Put(c, new AlignElement { H = Horizontal.Left });
        public static IContainer AlignCenter(this IContainer c) => Put(c, new AlignElement { H = Horizontal.Center });
        public static IContainer AlignRight(this IContainer c) => Put(c, new AlignElement { H = Horizontal.Right });
        public static IContainer AlignMiddle(this IContainer c) => Put(c, new AlignElement { Middle = true });

        public static IContainer Width(this IContainer c, float width) => Put(c, new WidthElement { Width = width });
        public static IContainer Height(this IContainer c, float height) => Put(c, new HeightElement { Height = height });

        public static IContainer Element(this IContainer c, Func<IContainer, IContainer> style) => style(c);

        public static void PageBreak(this IContainer c) => Put(c, new PageBreakElement());

        public static void Column(this IContainer c, Action<ColumnDescriptor> handler)
        {
            var column = new ColumnDescriptor();
            Put(c, column.Column);
            handler(column);
        }

        public static void Row(this IContainer c, Action<RowDescriptor> handler)
        {
            var row = new RowDescriptor();
            Put(c, row.Row);
            handler(row);
        }

        public static void Table(this IContainer c, Action<TableDescriptor> handler)
        {
            var table = new TableDescriptor();
            Put(c, table.Table);
            handler(table);
        }

        public static TextSpanDescriptor Text(this IContainer c, string text)
        {
            var descriptor = new TextDescriptor();
            Put(c, descriptor.Text);
            return descriptor.Span(text);
        }

        public static void Text(this IContainer c, Action<TextDescriptor> handler)
        {
            var descriptor = new TextDescriptor();
            Put(c, descriptor.Text);
            handler(descriptor);
        }

        public static ImageDescriptor Image(this IContainer c, string path) => Image(c, File.ReadAllBytes(path));

        public static ImageDescriptor Image(this IContainer c, byte[] data) =>
            new(Put(c, new ImageElement { Image = SKImage.FromEncodedData(data) ?? throw new ArgumentException("The image data cannot be decoded.") }));

        public static LineDescriptor LineHorizontal(this IContainer c, float thickness) =>
            new(Put(c, new LineElement { Thickness = thickness }));
    }
}
