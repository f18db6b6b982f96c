using System.Text.RegularExpressions;

namespace Backpack.Infrastructure
{
    /// <summary>
    /// Regular expression helper class.
    /// </summary>
    public static class RegularExpressions
    {
        /// <summary>
        ///     Regex pattern for block syntax.
        /// </summary>
        public const string BlockPattern = @"((\{|%7b){2})([^}]+?)((\}|%7d){2})";
        /// <summary>
        /// Matches two opening braces, either literal or URL-encoded as %7b. IgnoreCase also lets
        /// %7B match.
        /// </summary>
        public const string OpenBlockPattern = @"((\{|%7b){2})";
        public const string CloseBlockPattern = @"((\}|%7d){2})";

        /// <summary>
        /// Balancing groups count nesting: each inner "{{" pushes depth and each "}}" pops it. The
        /// (?(depth)(?!)) check fails the match unless every inner block is closed. The atomic
        /// group stops backtracking across the alternatives.
        /// </summary>
        public const string NestedBlockPattern = @"\{{2}(?>\s*[^{}]+\s*|\{{2}(?<depth>)|\}{2}(?<-depth>))*(?(depth)(?!))\}{2}";

        /// <summary>
        ///     Regex pattern for the if block statement.
        /// </summary>
        public const string IfPattern = @"if\s*\(([^)]+)\)\s*then\s*\((.*?)\)\s*endif";

        /// <summary>
        ///     Regex pattern for the else block statement.
        /// </summary>
        public const string ElsePattern = @"else\s*\((.*?)\)\s*endelse";

        /// <summary>
        ///     Regex pattern for the elseif block statement.
        /// </summary>
        public const string ElseIfPattern = @"elseif\s*\(([^)]+)\)\s*then\s*\((.*?)\)\s*endelseif";

        /// <summary>
        ///     Regex pattern for the 'Or' statement.
        /// </summary>
        public const string OrPattern = @"\s*([^|]*)\s*\|\|\s*([^)]+)\s*";

        /// <summary>
        ///     Regex pattern for the equal to condition.
        /// </summary>
        public const string EqualToPattern = @"\s*([^=]+)\s*==\s*([^)]+)\s*";

        /// <summary>
        ///     Regex pattern for the not equal to condition.
        /// </summary>
        public const string NotEqualToPattern = @"\s*([^!]+)\s*!=\s*([^)]+)\s*";

        /// <summary>
        ///     Regex pattern for the greater than condition.
        /// </summary>
        public const string GreaterThanPattern = @"\s*([^>]+)\s*>\s*([^)]+)\s*";

        /// <summary>
        ///     Regex pattern for the greater than or equal to condition.
        /// </summary>
        public const string GreaterThanOrEqualToPattern = @"\s*([^>]+)\s*>=\s*([^)]+)\s*";

        /// <summary>
        ///     Regex pattern for the less than condition.
        /// </summary>
        public const string LessThanPattern = @"\s*([^<]+)\s*<\s*([^)]+)\s*";

        /// <summary>
        ///     Regex pattern for the less than or equal to condition.
        /// </summary>
        public const string LessThanOrEqualToPattern = @"\s*([^<]+)\s*<=\s*([^)]+)\s*";

        /// <summary>
        ///     Regex pattern for the starts with condition.
        /// </summary>
        public const string StartsPattern = @"\s*([^)]+)\s*starts\s*([^)]+)\s*";

        /// <summary>
        ///     Regex pattern for the not starts with condition.
        /// </summary>
        public const string NotStartsPattern = @"\s*([^!]+)\s*!starts\s*([^)]+)\s*";

        /// <summary>
        ///     Regex pattern for the ends with condition.
        /// </summary>
        public const string EndsPattern = @"\s*([^)]+)\s*ends\s*([^)]+)\s*";

        /// <summary>
        ///     Regex pattern for the not ends with condition.
        /// </summary>
        public const string NotEndsPattern = @"\s*([^!]+)\s*!ends\s*([^)]+)\s*";

        /// <summary>
        ///     Regex pattern for the contains condition.
        /// </summary>
        public const string ContainsPattern = @"\s*([^)]+)\s*contains\s*([^)]+)\s*";

        /// <summary>
        ///     Regex pattern for the not contains condition.
        /// </summary>
        public const string NotContainsPattern = @"\s*([^!]+)\s*!contains\s*([^)]+)\s*";

        /// <summary>
        ///     Regex pattern for a data field tag.
        /// </summary>
        public const string DataFieldTagPattern = @"(#|%23){2}(?<tag_name>.*?)(#|%23){2}(\[.*[0-9]\])?";

        /// <summary>
        ///     Regex pattern for a send date data field.
        /// </summary>
        public const string SendDateTag = @"##wf:SendDate##";

        /// <summary>
        ///     Regex pattern for a data field tag delimiter.
        /// </summary>
        public const string DataFieldDelimiterPattern = @"##";

        /// <summary>
        ///     Regex pattern for a data field tag block.
        /// </summary>
        public const string DataFieldTagBlockPattern = @"{{[##]{2}.*?[##]{2}}}";

        /// <summary>
        ///     Regex pattern for all inclusive data field tag block.
        /// </summary>
        private const string DataFieldTagAllInclusivePattern =
            @"((\{|%7b){2})?(#|%23){2}(?<tag_name>[\w-\[\]%20]*?(\s+[\w-\[\]]*)*?)(\s+\|\|\s+(.*))?(#|%23){2}(?(1).*?(\}|%7d){2})";

        /// <summary>
        ///     Regex pattern for an email address
        /// </summary>
        public const string EmailPattern =
            @"^([a-zA-Z0-9_\-\.\'\#\$\%\&\*\+]+)@([a-zA-Z0-9_\-\.]+)\.([a-zA-Z]{2,})$";

        /// <summary>
        ///     Regex pattern for an email address
        /// </summary>
        public const string EmailMatchPattern = @"^([a-zA-Z0-9_\-\.\'\#\$\%\&\*\+]+)@([a-zA-Z0-9_\-\.]+)\.([a-zA-Z]{2,})$";

        /// <summary>
        /// Regex pattern for href tag
        /// </summary>
        public const string HrefPattern =
            @"href\s*=\s*(?:(?:\""(?<url>[^""]*)\"")|(?:'(?<url>[^']*)')| (?<url>[^\s]* ))";

        /// <summary>
        /// Regex pattern for url
        /// </summary>
        public const string UrlPattern = @"((https?|ftp|file)://|(mailto):)([{\#]+.*?[\#}]+|\S+?)+";

        /// <summary>
        /// Regex pattern for html body tag
        /// </summary>
        public const string BodyTagOpenPattern = @"<body[^>]*>";

        /// <summary>
        /// Regex pattern for html open tag
        /// </summary>
        public const string HtmlTagOpenPattern = @"<html[^>]*>";

        /// <summary>
        /// Regex pattern for filename convention: https://regex101.com/r/hJ0hG7/1
        /// </summary>
        public const string FilePathPattern = @"^(.*?/|.*?\\)?([^\./|^\.\\]+)(?:\.([^\\]*)|)$";

        /// <summary>
        /// Regex pattern for image source
        /// </summary>
        public const string ImageSourcePattern = @"(?<=img\s+src\=[\x27\x22])(?<Url>[^\x27\x22]*)(?=[\x27\x22])";

        /// <summary>
        /// Regex pattern for identifying flex component urls
        /// </summary>
        public const string UrlHashValuePattern = @"(?<!#)#[^#&\?]+";

        /// <summary>
        /// Regex for pulling body content out of an html doc
        /// </summary>
        public const string BodyContentPattern = @"<body[^>]*>(.*)</body>";

        /// <summary>
        /// Regex in order to match non alpha numeric characters.
        /// </summary>
        public const string NonAlphaNumericPattern = @"[^a-zA-Z0-9]";

        /// <summary>
        /// Regex pattern for a domain with an optional port.
        /// </summary>
        public const string DomainPattern = @"^([a-zA-Z0-9_-]*(?:\.[a-zA-Z0-9_-]*)+):?([0-9]+)?/?";

        /// <summary>
        /// Regex pattern for the if-else block.
        /// </summary>
        public static string IfElsePattern
        {
            // [\s\S]*? is lazy, so each if block pairs with the next else block after it.
            get { return IfPattern + @"[\s\S]*?" + ElsePattern; }
        }

        /// <summary>
        ///     Regex expression for blocks e.g: {{ ... }}.
        /// </summary>
        public static readonly Regex Block = new Regex(BlockPattern, RegexOptions.IgnoreCase);
        /// <summary>
        /// The encoded and literal forms can mix, so "{%7b" also counts as an opening pair.
        /// </summary>
        public static readonly Regex OpenBlock = new Regex(OpenBlockPattern, RegexOptions.IgnoreCase);
        public static readonly Regex CloseBlock = new Regex(CloseBlockPattern, RegexOptions.IgnoreCase);
        public static readonly Regex NestedBlock = new Regex(NestedBlockPattern, RegexOptions.IgnoreCase);

        /// <summary>
        ///     Regex expression for the if block: if (...) then (...) endif.
        /// </summary>
        public static readonly Regex If = new Regex(IfPattern, RegexOptions.IgnoreCase | RegexOptions.Multiline);

        /// <summary>
        ///     Regex expression for the else block: else (...) endelse.
        /// </summary>
        public static readonly Regex Else = new Regex(ElsePattern, RegexOptions.IgnoreCase | RegexOptions.Multiline);

        /// <summary>
        ///     Regex expression for the if-else block: if (...) then (...) endif ... else (...) endelse.
        /// </summary>
        public static readonly Regex IfElse = new Regex(IfElsePattern, RegexOptions.IgnoreCase | RegexOptions.Multiline);

        /// <summary>
        ///     Regex expression for the elseif block: elseif (...) then (...) endelseif.
        /// </summary>
        public static readonly Regex ElseIf = new Regex(ElseIfPattern, RegexOptions.IgnoreCase | RegexOptions.Multiline);

        /// <summary>
        ///     Regex expression for the 'Or' statement.
        /// </summary>
        public static readonly Regex Or = new Regex(OrPattern, RegexOptions.IgnoreCase);

        /// <summary>
        ///     Regex expression for the equal to condition.
        /// </summary>
        public static readonly Regex EqualTo = new Regex(EqualToPattern, RegexOptions.IgnoreCase);

        /// <summary>
        ///     Regex expression for the not equal to condition.
        /// </summary>
        public static readonly Regex NotEqualTo = new Regex(NotEqualToPattern, RegexOptions.IgnoreCase);

        /// <summary>
        ///     Regex expression for the greater than condition.
        /// </summary>
        public static readonly Regex GreaterThan = new Regex(GreaterThanPattern, RegexOptions.IgnoreCase);

        /// <summary>
        ///     Regex expression for the greater than or equal to condition.
        /// </summary>
        public static readonly Regex GreaterThanOrEqualTo = new Regex(GreaterThanOrEqualToPattern,
            RegexOptions.IgnoreCase);

        /// <summary>
        ///     Regex expression for the less than condition.
        /// </summary>
        public static readonly Regex LessThan = new Regex(LessThanPattern, RegexOptions.IgnoreCase);

        /// <summary>
        ///     Regex expression for the less than or equal to condition.
        /// </summary>
        public static readonly Regex LessThanOrEqualTo = new Regex(LessThanOrEqualToPattern, RegexOptions.IgnoreCase);

        /// <summary>
        ///     Regex expression for the starts with condition.
        /// </summary>
        public static readonly Regex Starts = new Regex(StartsPattern, RegexOptions.IgnoreCase);

        /// <summary>
        ///     Regex expression for the not starts with condition.
        /// </summary>
        public static readonly Regex NotStarts = new Regex(NotStartsPattern, RegexOptions.IgnoreCase);

        /// <summary>
        ///     Regex expression for the ends with condition.
        /// </summary>
        public static readonly Regex Ends = new Regex(EndsPattern, RegexOptions.IgnoreCase);

        /// <summary>
        ///     Regex expression for the not ends with condition.
        /// </summary>
        public static readonly Regex NotEnds = new Regex(NotEndsPattern, RegexOptions.IgnoreCase);

        /// <summary>
        ///     Regex expression for the contains condition.
        /// </summary>
        public static readonly Regex Contains = new Regex(ContainsPattern, RegexOptions.IgnoreCase);

        /// <summary>
        ///     Regex expression for the not contains condition.
        /// </summary>
        public static readonly Regex NotContains = new Regex(NotContainsPattern, RegexOptions.IgnoreCase);

        /// <summary>
        ///     Regex expression for a data field tag.
        /// </summary>
        public static readonly Regex DataFieldTag = new Regex(DataFieldTagPattern, RegexOptions.IgnoreCase);

        /// <summary>
        ///     Regex expression for a send date data field.
        /// </summary>
        public static readonly Regex SendDate = new Regex(SendDateTag, RegexOptions.IgnoreCase);

        /// <summary>
        ///     Regex expression for a data field tag delimiter.
        /// </summary>
        public static readonly Regex DataFieldDelimiter = new Regex(DataFieldDelimiterPattern, RegexOptions.IgnoreCase);

        /// <summary>
        ///     Regex expression for a data field tag block.
        /// </summary>
        public static readonly Regex DataFieldTagBlock = new Regex(DataFieldTagBlockPattern, RegexOptions.IgnoreCase);

        /// <summary>
        ///     Regex expression for an inclusive data field tag block.
        /// </summary>
        public static readonly Regex DataFieldTagAllInclusive = new Regex(DataFieldTagAllInclusivePattern,RegexOptions.IgnoreCase);

        /// <summary>
        ///     Regex expression for an email address
        /// </summary>
        public static readonly Regex Email = new Regex(EmailPattern, RegexOptions.IgnoreCase);

        /// <summary>
        /// Regex pattern for href tag
        /// </summary>
        public static readonly Regex Href = new Regex(HrefPattern, RegexOptions.IgnoreCase);

        /// <summary>
        /// Regex pattern for url
        /// </summary>
        public static readonly Regex Url = new Regex(UrlPattern, RegexOptions.IgnoreCase | RegexOptions.Multiline);

        /// <summary>
        /// Regex pattern for html body tag
        /// </summary>
        public static readonly Regex BodyTagOpen = new Regex(BodyTagOpenPattern, RegexOptions.IgnoreCase);

        /// <summary>
        /// Regex pattern for html open tag
        /// </summary>
        public static readonly Regex HtmlTagOpen = new Regex(HtmlTagOpenPattern, RegexOptions.IgnoreCase);

        /// <summary>
        /// Regex pattern for filename convention: https://regex101.com/r/hJ0hG7/1
        /// </summary>
        public static readonly Regex FilePath = new Regex(FilePathPattern, RegexOptions.IgnoreCase);

        /// <summary>
        /// Regex endpoint for image Source
        /// </summary>
        public static readonly Regex ImageSource = new Regex(ImageSourcePattern, RegexOptions.IgnoreCase);

        /// <summary>
        /// Regex for finding whitespace
        /// </summary>
        public static readonly Regex Whitespace = new Regex(@"\s+", RegexOptions.Multiline);

        /// <summary>
        /// Camel case word: [A-Z][a-z0-9]+
        /// ie Helloworld
        /// </summary>
        public static readonly Regex CamelWord = new Regex(@"([A-Z][a-z0-9]+)", RegexOptions.Multiline);

        /// <summary>
        /// Word with 2 or more capital letters or digits: [A-Z0-9]{2,}
        /// ie HWStandards
        /// </summary>
        public static readonly Regex CapsWord = new Regex(@"([A-Z0-9]{2,})", RegexOptions.Multiline);

        /// <summary>
        /// Words with a space precceding: [\s+\w]
        /// Ie Hello world my name
        /// </summary>
        public static readonly Regex WordPrecededBySpace = new Regex(@"((?<=[\s+])\w)", RegexOptions.Multiline);

        /// <summary>
        /// Regular expression of finding -
        /// </summary>
        public static readonly Regex Dash = new Regex("-+", RegexOptions.Multiline);

        /// <summary>
        /// Regular expression of finding _
        /// </summary>
        public static readonly Regex Underscore = new Regex("_+", RegexOptions.Multiline);

        /// <summary>
        /// Regex expression for xml: <\/?[^>]+>
        /// </summary>
        public static readonly Regex Xml = new Regex(@"<\/?[^>]+>", RegexOptions.IgnoreCase | RegexOptions.Multiline);
        
        /// <summary>
        /// Regex expression for any html tag: <(.|\n)*?> 
        /// </summary>
        public static readonly Regex GeneralMarkup = new Regex(@"<(.|\n)*?>", RegexOptions.IgnoreCase | RegexOptions.Multiline);

        /// <summary>
        /// Regex for a new line.
        /// </summary>
        public static readonly Regex NewLine = new Regex(@"\r?\n", RegexOptions.Multiline);

        /// <summary>
        /// Regex for identifying words.
        /// </summary>
        public static readonly Regex WordIdentifier = new Regex(@"[A-Z][a-z]+|[0-9]+|[a-z]+|([A-Z]+(?![a-z]+))",
                    RegexOptions.Multiline);

        /// <summary>
        /// Regex for identifying flex component urls
        /// </summary>
        public static readonly Regex UrlHashValue = new Regex(UrlHashValuePattern, RegexOptions.IgnoreCase);

        /// <summary>
        /// Regex for pulling body content out of an html doc
        /// </summary>
        public static readonly Regex BodyContent = new Regex(BodyContentPattern,
            RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline);

        /// <summary>
        /// Regex in order to match non alpha numeric characters.
        /// </summary>
        public static readonly Regex NonAlphaNumeric = new Regex(NonAlphaNumericPattern,
            RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline);

        /// <summary>
        /// Regex for a domain with an optional port.
        /// </summary>
        public static readonly Regex Domain = new Regex(DomainPattern,
            RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline);
    }
}
