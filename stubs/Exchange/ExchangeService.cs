// Stand-in for the Exchange Web Services managed API (not served here), with only the members that
// AlriNo and its example call. The server is a directory file that Url points at: one entry a
// line, the display name and the e-mail address separated by a tab.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;

namespace Microsoft.Exchange.WebServices.Data
{
    public class EmailAddress
    {
        public string Name { get; set; }
        public string Address { get; set; }
    }

    public class NameResolution
    {
        public EmailAddress Mailbox { get; set; }
    }

    public class NameResolutionCollection : ReadOnlyCollection<NameResolution>
    {
        internal NameResolutionCollection(IList<NameResolution> list) : base(list)
        {
        }
    }

    public class ExchangeService
    {
        public Uri Url { get; set; }

        /// <summary>The entries whose name or address contains nameToResolve, ignoring case.</summary>
        public NameResolutionCollection ResolveName(string nameToResolve)
        {
            return new NameResolutionCollection(File.ReadAllLines(Url.LocalPath)
                .Select(line => line.Split('\t'))
                .Where(entry => entry.Length == 2 && entry.Any(text => text.IndexOf(nameToResolve, StringComparison.OrdinalIgnoreCase) >= 0))
                .Select(entry => new NameResolution { Mailbox = new EmailAddress { Name = entry[0], Address = entry[1] } })
                .ToList());
        }
    }
}
