using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Melrezo.Net35Support
{
    /// <summary>
    /// A TextBlock that shows markdown text; links written [text](address) become hyperlinks that
    /// open the address.
    /// </summary>
    public class MarkdownTextBlock : TextBlock
    {
        private static readonly Regex link = new Regex(@"\[([^\]]*)\]\(([^)\s]*)\)");
        private string markDown;

        public string MarkDown
        {
            get { return markDown; }
            set
            {
                markDown = value;
                Inlines.Clear();
                var text = value ?? "";
                var position = 0;
                foreach (Match match in link.Matches(text))
                {
                    Inlines.Add(new Run(text.Substring(position, match.Index - position)));
                    var hyperlink = new Hyperlink(new Run(match.Groups[1].Value)) { NavigateUri = new System.Uri(match.Groups[2].Value, System.UriKind.RelativeOrAbsolute) };
                    hyperlink.RequestNavigate += (sender, e) => Process.Start(e.Uri.ToString());
                    Inlines.Add(hyperlink);
                    position = match.Index + match.Length;
                }
                Inlines.Add(new Run(text.Substring(position)));
            }
        }
    }
}
