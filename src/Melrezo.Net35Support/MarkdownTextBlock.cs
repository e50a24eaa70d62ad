/*
 * Rebuilds the TextBlock's inlines each time MarkDown changes, as plain runs around hyperlinks
 * that start their address as a process when followed.
 */
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Windows;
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
        public static readonly DependencyProperty MarkDownProperty = DependencyProperty.Register(
            "MarkDown", typeof(string), typeof(MarkdownTextBlock), new PropertyMetadata(null, OnMarkDownChanged));

        /// <summary>
        /// Link text may not contain ']', and the address may not contain ')' or whitespace, so
        /// "[a](b c)" stays plain text.
        /// </summary>
        private static readonly Regex link = new Regex(@"\[([^\]]*)\]\(([^)\s]*)\)");

        public string MarkDown
        {
            get { return (string)GetValue(MarkDownProperty); }
            set { SetValue(MarkDownProperty, value); }
        }

        private static void OnMarkDownChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var inlines = ((MarkdownTextBlock)d).Inlines;
            var text = (string)e.NewValue ?? "";
            var position = 0;
            inlines.Clear();
            foreach (Match match in link.Matches(text))
            {
                inlines.Add(new Run(text.Substring(position, match.Index - position)));
                var hyperlink = new Hyperlink(new Run(match.Groups[1].Value)) { NavigateUri = new System.Uri(match.Groups[2].Value, System.UriKind.RelativeOrAbsolute) };
                hyperlink.RequestNavigate += (sender, args) => Process.Start(args.Uri.ToString());
                inlines.Add(hyperlink);
                position = match.Index + match.Length;
            }
            // When the text ends with a link, or MarkDown is null, this adds an empty run.
            inlines.Add(new Run(text.Substring(position)));
        }
    }
}
