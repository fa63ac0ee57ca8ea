/*
 * Error body fields, with ToString joining whichever of the texts are non-empty.
 */
using System;
using System.Linq;

namespace Brarivan.Client.Types
{
    class Error
    {
        public string error { get; set; }
        public string error_description { get; set; }
        public string hint { get; set; }

        public string message { get; set; }
        public string message_detail { get; set; }
        public string code { get; set; }

        /// <summary>
        /// The order is error, error_description, message, message_detail, hint, and code is left
        /// out; error "a" plus hint "b" gives "a. b", and all empty gives an empty string.
        /// </summary>
        public override string ToString()
        {
            string[] strs = new String[] { error, error_description, message, message_detail, hint };
            return String.Join(". ", strs.Where(s => !String.IsNullOrEmpty(s)));
        }
    }
}
