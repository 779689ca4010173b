// Stand-in of Mono.Xml.SecurityParser: reads XML text with System.Xml.XmlReader into a System.Security.SecurityElement tree.
using System.Collections.Generic;
using System.IO;
using System.Security;
using System.Xml;

namespace Mono.Xml
{
    public class SecurityParser
    {
        private SecurityElement root;

        public void LoadXml(string xml)
        {
            root = null;
            Stack<SecurityElement> stack = new Stack<SecurityElement>();
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.IgnoreComments = true;
            settings.IgnoreProcessingInstructions = true;
            settings.IgnoreWhitespace = true;
            settings.DtdProcessing = DtdProcessing.Ignore;
            using (XmlReader reader = XmlReader.Create(new StringReader(xml), settings))
            {
                while (reader.Read())
                {
                    switch (reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            SecurityElement e = new SecurityElement(reader.Name);
                            bool empty = reader.IsEmptyElement;
                            if (reader.MoveToFirstAttribute())
                            {
                                do
                                {
                                    e.AddAttribute(reader.Name, SecurityElement.Escape(reader.Value));
                                } while (reader.MoveToNextAttribute());
                                reader.MoveToElement();
                            }
                            if (stack.Count > 0)
                                stack.Peek().AddChild(e);
                            else
                                root = e;
                            if (!empty)
                                stack.Push(e);
                            break;
                        case XmlNodeType.EndElement:
                            stack.Pop();
                            break;
                        case XmlNodeType.Text:
                        case XmlNodeType.CDATA:
                            if (stack.Count > 0)
                            {
                                SecurityElement top = stack.Peek();
                                top.Text = SecurityElement.Escape(top.Text + reader.Value);
                            }
                            break;
                    }
                }
            }
        }

        public SecurityElement ToXml()
        {
            return root;
        }
    }
}
