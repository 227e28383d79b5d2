// Stand-in for the Winista HTML parser (Winista.Text.HtmlParser), which no registry serves.
// Only the members that Business.SearchKeyword calls; HtmlAgilityPack does the parsing.
using System.Text;
using HtmlAgilityPack;
using Winista.Text.HtmlParser.Filters;
using Winista.Text.HtmlParser.Tags;
using Winista.Text.HtmlParser.Util;

namespace Winista.Text.HtmlParser
{
    public interface INode
    {
        string ToHtml();
    }

    public class Parser
    {
        HtmlDocument document = new HtmlDocument();

        public Encoding Encoding { get; private set; }

        public static Parser CreateParser(string html, string charset)
        {
            Parser parser = new Parser();
            parser.document.LoadHtml(html);
            parser.Encoding = Winista.Mime.Charset.Of(charset);
            return parser;
        }

        /// <summary>All the nodes of the page, in document order, that the filter accepts.</summary>
        public NodeList ExtractAllNodesThatMatch(NodeFilter filter)
        {
            NodeList list = new NodeList();
            foreach (HtmlNode node in document.DocumentNode.Descendants())
            {
                if (node.NodeType != HtmlNodeType.Element)
                {
                    continue;
                }
                TagNode tag = new TagNode(node);
                if (filter.Accept(tag))
                {
                    list.Add(tag);
                }
            }
            return list;
        }
    }
}

namespace Winista.Text.HtmlParser.Tags
{
    public class TagNode : INode
    {
        internal readonly HtmlNode Node;

        internal TagNode(HtmlNode node)
        {
            Node = node;
        }

        public string TagName { get { return Node.Name; } }

        /// <summary>The node's whole markup.</summary>
        public string ToHtml()
        {
            return Node.OuterHtml;
        }

        /// <summary>The markup too, read by position: char 30 of a left-side ad table's start tag
        /// is the last digit of its id, and a right-side ad's id="bdfsN" stands in its first 50 chars.</summary>
        public override string ToString()
        {
            return Node.OuterHtml;
        }
    }
}

namespace Winista.Text.HtmlParser.Filters
{
    public interface NodeFilter
    {
        bool Accept(INode node);
    }

    public class TagNameFilter : NodeFilter
    {
        string name;

        public TagNameFilter(string name)
        {
            this.name = name;
        }

        public bool Accept(INode node)
        {
            TagNode tag = node as TagNode;
            return tag != null && string.Equals(tag.TagName, name, System.StringComparison.OrdinalIgnoreCase);
        }
    }
}

namespace Winista.Text.HtmlParser.Util
{
    public class NodeList : System.Collections.Generic.List<INode>
    {
    }
}

namespace Winista.Mime
{
    public static class Charset
    {
        /// <summary>The encoding a page's charset names; UTF-8 when it names none.</summary>
        public static Encoding Of(string charset)
        {
            return charset == null ? Encoding.UTF8 : Encoding.GetEncoding(charset);
        }
    }
}
