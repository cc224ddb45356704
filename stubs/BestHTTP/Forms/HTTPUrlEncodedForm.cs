// Stand-in for the BestHTTP plug-in's URL-encoded form: fields to "name=value&..." bytes.
using System;
using System.Collections.Generic;
using System.Text;

namespace BestHTTP.Forms
{
    public class HTTPUrlEncodedForm
    {
        /// <summary>The fields added; null until the first one.</summary>
        public List<KeyValuePair<string, string>> Fields { get; private set; }

        public void AddField(string fieldName, string value)
        {
            (Fields ?? (Fields = new List<KeyValuePair<string, string>>())).Add(new KeyValuePair<string, string>(fieldName, value));
        }

        public byte[] GetData()
        {
            var text = new StringBuilder();
            foreach (var field in Fields ?? new List<KeyValuePair<string, string>>())
                text.Append(text.Length == 0 ? "" : "&").Append(Uri.EscapeDataString(field.Key)).Append('=').Append(Uri.EscapeDataString(field.Value));
            return Encoding.UTF8.GetBytes(text.ToString());
        }
    }
}
