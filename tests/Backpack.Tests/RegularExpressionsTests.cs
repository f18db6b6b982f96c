/*
 * Unit tests fix the behaviour of the shared patterns in RegularExpressions by running each one on
 * sample strings and checking the whole match or chosen capture groups, by index or by name. The
 * three tests share no state. They cover template blocks and conditional statements, the nesting
 * of double-brace blocks, and data tags, e-mail addresses, links, file paths, domains and word
 * splitting.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Backpack.Infrastructure;
using Xunit;

namespace Backpack.Tests
{
    public class RegularExpressionsTests
    {
        [Fact]
        public void BlocksAndStatementsAreFound()
        {
            Assert.Equal("name", RegularExpressions.Block.Match("Hi {{name}}!").Groups[3].Value);
            // Percent-encoded braces must match like literal ones, and the next two asserts show
            // the hex digits may be either case.
            Assert.Equal("name", RegularExpressions.Block.Match("Hi %7B%7Bname%7D%7D!").Groups[3].Value);
            Assert.Matches(RegularExpressions.OpenBlock, "{%7b");
            Assert.Matches(RegularExpressions.CloseBlock, "%7D}");

            // The newline between endif and else must be accepted.
            Match ifElse = RegularExpressions.IfElse.Match("if (a == 1) then (yes) endif\n else (no) endelse");
            Assert.Equal(new[] { "a == 1", "yes", "no" }, new[] { ifElse.Groups[1].Value, ifElse.Groups[2].Value, ifElse.Groups[3].Value });
            // Two statements in one string must give two separate matches, not one running from
            // the first "if" to the last "endelse". Group 3 of each match holds its else value,
            // giving 2 and 4.
            var pairs = RegularExpressions.IfElse.Matches("if (a) then (1) endif else (2) endelse, if (b) then (3) endif else (4) endelse");
            Assert.Equal(new[] { "2", "4" }, pairs.Select(pair => pair.Groups[3].Value));
            Assert.Equal("big", RegularExpressions.ElseIf.Match("ELSEIF (a > 2) then (big) endelseif").Groups[2].Value);
            Assert.Equal("1", RegularExpressions.EqualTo.Match("a == 1").Groups[2].Value);
            Assert.Equal("b", RegularExpressions.Or.Match("a || b").Groups[2].Value);
            Assert.Equal("Jo", RegularExpressions.Starts.Match("name starts Jo").Groups[2].Value);
            Assert.Equal("x", RegularExpressions.NotContains.Match("name !contains x").Groups[2].Value);
        }

        [Fact]
        public void NestedBlockMatchesOnlyClosedNesting()
        {
            Assert.Equal("{{x {{y}} z}}", RegularExpressions.NestedBlock.Match("a {{x {{y}} z}} b").Value);
            // When the outer "{{x" is never closed, the match falls back to the closed inner
            // "{{y}}".
            Assert.Equal("{{y}}", RegularExpressions.NestedBlock.Match("{{x {{y}}").Value);
        }

        [Fact]
        public void TagsAddressesAndPathsAreParsed()
        {
            Assert.Equal("First Name", RegularExpressions.DataFieldTag.Match("Dear ##First Name##,").Groups["tag_name"].Value);
            Assert.Equal("City", RegularExpressions.DataFieldTag.Match("%23%23City%23%23").Groups["tag_name"].Value);
            // The tag is still captured when it is wrapped in a block with a fallback after "||".
            Assert.Equal("First Name", RegularExpressions.DataFieldTagAllInclusive.Match("{{##First Name || friend##}}").Groups["tag_name"].Value);
            Assert.Matches(RegularExpressions.SendDate, "on ##wf:SendDate##");

            Assert.Matches(RegularExpressions.Email, "jo.doe+x@mail.example.com");
            // An address whose domain has no dot is rejected.
            Assert.DoesNotMatch(RegularExpressions.Email, "jo@localhost");
            Assert.Equal("http://x.org/b", RegularExpressions.Href.Match("<a href='http://x.org/b'>").Groups["url"].Value);
            Assert.Equal("http://x.org/a?b=1", RegularExpressions.Url.Match("see http://x.org/a?b=1 now").Value);

            // Group 2 stops at the first dot, so "report.final.pdf" splits into "report" and
            // "final.pdf".
            Match file = RegularExpressions.FilePath.Match("/var/data/report.final.pdf");
            Assert.Equal(new[] { "/var/data/", "report", "final.pdf" }, new[] { file.Groups[1].Value, file.Groups[2].Value, file.Groups[3].Value });
            Match domain = RegularExpressions.Domain.Match("www.example.com:8080/path");
            Assert.Equal(new[] { "www.example.com", "8080" }, new[] { domain.Groups[1].Value, domain.Groups[2].Value });
            // Breaks fall at a lower-to-upper case change, before the last capital of an uppercase
            // run, and around digits.
            Assert.Equal("HTML,Page,2,Go", string.Join(",", RegularExpressions.WordIdentifier.Matches("HTMLPage2Go")));
        }
    }
}
