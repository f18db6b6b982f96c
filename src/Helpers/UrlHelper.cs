using System;
using System.Net;
using System.Security.Cryptography;

namespace Backpack.Helpers
{
    /// <summary>
    /// A static UrlHelper that processes short urls.
    /// </summary>
    public static class UrlHelper
    {
        #region Internal members

        private static readonly string _contentType = "application/x-www-form-urlencoded";
        private static readonly string _userAgent = "Mozilla/5.0 (Macintosh; Intel Mac OS X x.y; rv:2.0.1) Gecko/20100101 Firefox/4.0.1";

        private static readonly string _parameterLocation = "Location";

        private static readonly int _defaultShortUrlLength = 5;

        private static readonly string _charactersLowercase = "abcdefghijklmnopqrstuvwxyz";
        private static readonly string _charactersUppercase = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
        /// <summary>
        /// Only letters and digits are used, so codes need no escaping in a URL path or query.
        /// </summary>
        private static readonly string _charactersNumeric = "1234567890";
        #endregion

        /// <summary>
        /// Creates and returns an absolute url from the given string value.
        /// </summary>
        /// <param name="url">An absolute url.</param>
        /// <returns>An absolute url location.</returns>
        public static string GetRedirectUrl(string url)
        {
            var uri = new Uri(url);

            var request = (HttpWebRequest)WebRequest.Create(uri);
            request.ContentType = _contentType;
            // Auto-redirect is off so the 301 or 302 itself comes back and its Location header can
            // be read, instead of the target page.
            request.AllowAutoRedirect = false;
            request.UserAgent = _userAgent;

            string redirectedUrl = string.Empty;

            // Error statuses make GetResponse throw WebException, which is not caught here.
            using (var response = (HttpWebResponse)request.GetResponse())
            {
                // Only 301 and 302 are read; any other status, including other redirect codes,
                // returns an empty string. Location is returned exactly as sent.
                if (response.StatusCode == HttpStatusCode.MovedPermanently || response.StatusCode == HttpStatusCode.Found)
                {
                    redirectedUrl = response.Headers[_parameterLocation];
                }
            }
            
            return redirectedUrl;
        }
        
        /// <summary>
        /// Generates a random url safe string.
        /// </summary>
        /// <returns>A random string.</returns>
        public static string GenerateRandomUrlSafeString()
        {
            return GenerateRandomUrlSafeString(_defaultShortUrlLength);
        }

        /// <summary>
        /// Generates a random url safe string of random 'x' letters ~ length.
        /// </summary>
        /// <param name="length">A length for the given random string.</param>
        /// <returns>A random string.</returns>
        public static string GenerateRandomUrlSafeString(int length)
        {
            // The sets are rebuilt on every call because the loop below reorders their characters
            // in place.
            var charSets = new char[][] { 
                _charactersLowercase.ToCharArray(),
                _charactersUppercase.ToCharArray(),
                _charactersNumeric.ToCharArray()
            };

            int[] charSetSizes = new int[charSets.Length];

            for (int i = 0; i < charSets.Length; i++)
            {
                charSetSizes[i] = charSets[i].Length;
            }

            // Holds set indexes. Entries past maxCharSet have already been used in the current
            // round of sets.
            int[] nextCharSet = new int[charSets.Length];

            for (int i = 0; i < nextCharSet.Length; i++)
            {
                nextCharSet[i] = i;
            }

            var randomSeed = new byte[4];
            using (var crypto = new RNGCryptoServiceProvider())
            {
                crypto.GetBytes(randomSeed);
            }

            // Clearing the top bit keeps the seed a non-negative 31-bit value; four 0xFF bytes
            // give 0x7FFFFFFF.
            int seed = (randomSeed[0] & 0x7f) << 24 | randomSeed[1] << 16 | randomSeed[2] << 8 | randomSeed[3];

            var random = new Random(seed);

            // Next(length, length) always returns length, so the result has exactly length
            // characters; zero gives an empty string.
            char[] nextString = new char[random.Next(length, length)];

            int maxCharSet = nextCharSet.Length - 1;

            for (int i = 0; i < nextString.Length; i++)
            {
                // Get random set
                int nextSet, pos;

                if (maxCharSet == 0)
                {
                    pos = 0;
                }
                else
                {
                    pos = random.Next(0, maxCharSet + 1);
                }

                nextSet = nextCharSet[pos];
                // Only the first charSetSizes entries of a set are still unpicked in that set's
                // current round.
                int maxChar = charSetSizes[nextSet] - 1;

                // Get random character
                int cpos;

                if (maxChar == 0)
                {
                    cpos = 0;
                }
                else
                {
                    cpos = random.Next(0, maxChar + 1);
                }

                // Add this character to the string
                nextString[i] = charSets[nextSet][cpos];

                // When one character remains it is taken and the whole set becomes available
                // again. Within a set, no character repeats until all of its characters are used,
                // e.g. ten picks for digits.
                if (maxChar == 0)
                {
                    // Reset the character set for re-use
                    charSetSizes[nextSet] = charSets[nextSet].Length;
                }
                else
                {
                    // Move character to the end of the set for further possible 'randomization'
                    if (maxChar != cpos)
                    {
                        // The swap moves the picked character past the live range so it cannot be
                        // drawn again this round.
                        char temp = charSets[nextSet][maxChar];
                        charSets[nextSet][maxChar] = charSets[nextSet][cpos];

                        charSets[nextSet][cpos] = temp;
                    }

                    charSetSizes[nextSet]--;
                }

                // Once the last remaining set has been used, all sets become available again.
                if (maxCharSet == 0)
                {
                    // Reset the charSets and re-use
                    maxCharSet = nextCharSet.Length - 1;
                }
                else
                {
                    // Move char set nummer to end of the set for further randomization
                    if (maxCharSet != pos)
                    {
                        int temp = nextCharSet[maxCharSet];
                        nextCharSet[maxCharSet] = nextCharSet[pos];
                        nextCharSet[pos] = temp;
                    }

                    maxCharSet--;
                }
            }

            return new string(nextString);
        }
    }
}
