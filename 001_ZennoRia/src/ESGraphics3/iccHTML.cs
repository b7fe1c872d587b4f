/*
 * Builds an HTML document as text in a StringBuilder, one line per call, with nesting shown by
 * indentation. Every tag method goes through WriteLine, which indents the line by mintIndent times
 * IndentSpaces and then changes mintIndent: opening tags pass +1, closing tags -1, and one-line
 * tags 0. Opens and closes must therefore be paired for the indentation to stay balanced.
 * HTMLStart clears the buffer and writes the html, head and body openings, content calls go next,
 * and HTMLEnd closes body and html. The result is read through Text or ToString, or written to
 * disk with Save.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;

using System.Drawing;

namespace ESGraphics3
{
    /// <summary>
    /// Does HTML document generation and help with printing and displaying HTML documents
    /// </summary>
    class iccHTML
    {
        /// <summary>
        /// Current nesting depth, multiplied by IndentSpaces to get the leading spaces of each line
        /// written.
        /// </summary>
        private int mintIndent = 0;

        /// <summary>
        /// Gets/Sets the body string
        /// </summary>
        public string Text
        {
            get { return (strHTML.ToString()); }
            set { strHTML = new StringBuilder(value); }
        }

        /// <summary>
        /// Spaces per nesting level; changing it affects only lines written afterwards.
        /// </summary>
        public int IndentSpaces = 2;
        private StringBuilder strHTML = new StringBuilder("");

        public void HTMLStart(string Title, string Styles)
        {
            // Only the buffer is cleared here; mintIndent keeps whatever value it already has.
            strHTML = new StringBuilder("");
            this.HTML();
            // Writes a whole head block whose open and close cancel out, so the body tag is
            // written at the same depth as the head tag.
            this.Head(Title, Styles);
            this.Body();
        }

        public void HTMLEnd()
        {
            this.Body_();
            this.HTML_();
        }

        public void HTML()
        {
            WriteLine("<HTML>", 1);
        }

        public void HTML_()
        {
            WriteLine("</HTML>", -1);
        }

        public void Head(string Title, string Styles)
        {
            this.Head();
            // Title and Styles are inserted exactly as given, with no escaping.
            WriteLine("<title>" + Title + "</title>");
            WriteLine(@"<style type=""text/css"">" + Styles + "</style>");
            this.Head_();
        }

        public void Head()
        {
            WriteLine("<HEAD>", 1);
        }

        public void Head_()
        {
            WriteLine("</HEAD>", -1);
        }


        public void Body()
        {
            WriteLine("<BODY>", 1);
        }

        public void Body_()
        {
            WriteLine("</BODY>", -1);
        }

        public void P(string Text)
        {
            WriteLine(TextTag("P", Text));
        }

        public void P()
        {
            WriteLine("<P>", 1);
        }

        public void P_()
        {
            WriteLine("</P>", -1);
        }


        public void H1(string Text)
        {
            WriteLine(TextTag("H1", Text));
        }

        public void H1()
        {
            WriteLine("<H1>", 1);
        }

        public void H1_()
        {
            WriteLine("</H1>", -1);
        }

        public void H2(string Text)
        {
            WriteLine(TextTag("H2", Text));
        }

        public void H2()
        {
            WriteLine("<H2>", 1);
        }

        public void H2_()
        {
            WriteLine("</H2>", -1);
        }

        public void H3(string Text)
        {
            WriteLine(TextTag("H3", Text));
        }

        public void H3()
        {
            WriteLine("<H3>", 1);
        }

        public void H3_()
        {
            WriteLine("</H3>", -1);
        }

        public void ListItem(string Text)
        {
            WriteLine("<LI>" + Text + "</LI>");
        }

        public void ListOrdered()
        {
            WriteLine("<OL>", 1);
        }

        public void ListOrdered_()
        {
            WriteLine("</OL>", -1);
        }

        public void ListUnOrdered()
        {
            WriteLine("<UL>", 1);
        }

        public void ListUnOrdered_()
        {
            WriteLine("</UL>", -1);
        }

        /// <summary>
        /// Writes one line at the current depth without changing it.
        /// </summary>
        public void WriteLine(string Line)
        {
            WriteLine(Line, 0);
        }

        public void WriteLine(string Line, int Indent)
        {
            // The line uses the depth from before the change, so an opening tag sits at its
            // parent's depth and its content one level in, while a closing tag is also written at
            // the content depth before stepping back. With IndentSpaces 2 after HTMLStart: <HTML>
            // 0 spaces, <HEAD> 2, <title> 4, </HEAD> 4, <BODY> 2.
            strHTML.AppendLine(new string(' ', mintIndent * IndentSpaces) + Line);
            // More closes than opens push mintIndent below zero, and the next WriteLine then
            // throws because new string rejects a negative count.
            mintIndent += Indent;
        }


        string FixFileName(string FileName)
        {
            // Only spaces are replaced, so "my pic.png" becomes "my%20pic.png"; every other
            // character is left as given.
            return FileName.Replace(@" ", @"%20");
        }

        string TextTag(string Tag, string Text)
        {
            // Text is placed between the tags unescaped, so any markup in it becomes part of the
            // document.
            return "<" + Tag + ">" + Text + "</" + Tag + ">";
        }

        public void Table()
        {
            WriteLine("<TABLE>", 1);
        }

        public void Table_()
        {
            WriteLine("</TABLE>", -1);
        }

        public void TableRow()
        {
            WriteLine("<tr>", 1);
        }

        public void TableRow_()
        {
            WriteLine("</tr>", -1);
        }

        public void TableCell(string Text)
        {
            WriteLine(TextTag("td", Text));

        }

        public void TableCell()
        {
            WriteLine("<td>", 1);
        }

        public void TableCell_()
        {
            WriteLine("</td>", -1);
        }

        /// <summary>
        /// Does a string replacement in the HTML body.  Every instance is replaced
        /// with the replacement string.
        /// </summary>
        /// <param name="Find">Find this string</param>
        /// <param name="Replace">String to replace with</param>
        public void Replace(string Find, string Replace)
        {
            // Runs over the whole buffer, tags included, so a Find that matches markup changes the
            // markup as well.
            strHTML.Replace(Find, Replace);
        }

        public override string ToString()
        {
            return (strHTML.ToString());
        }

        /// <summary>
        /// Write the HTML string out to a file
        /// </summary>
        /// <param name="FileName">The file to write.</param>
        public void Save(string FileName)
        {
            // Passing false overwrites an existing file; Encoding.UTF8 writes a byte-order mark at
            // the start.
            StreamWriter sw = new StreamWriter(FileName, false, System.Text.Encoding.UTF8);

			sw.Write(strHTML);
			sw.Flush();
            sw.Close();
        }

        public void Image(string FileName)
        {
            Image(FileName, "", "");
        }

        /// <summary>
        /// An empty Width or Height leaves that attribute out, and Image(FileName) passes both
        /// empty. Image("a b.png", "100", "") writes &lt;img src="a%20b.png" width="100" &gt;. The
        /// values are strings, so the caller supplies any unit text.
        /// </summary>
        public void Image(string FileName, string Width, string Height)
        {
            string Image = @"<img src=""" + FixFileName(FileName) + @"""";

            if (Width.Length > 0)
                Image += @" width=""" + Width + @"""";
            if (Height.Length > 0)
                Image += @" height=""" + Height + @"""";
            WriteLine(Image + " >");
        }



    }
}
