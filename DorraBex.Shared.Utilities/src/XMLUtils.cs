using System;
using System.Collections;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.IO;
using System.Messaging;
using System.Xml.Serialization;
using System.Text;

using DorraBex.Utilities.Logging;

namespace DorraBex.Shared.Utilities
{
    /// <summary>
    /// Particularly useful XML utility methods
    /// </summary>
    public static class XmlUtils
    {
        public static XPathNodeIterator GetXPathNodeIterator(XmlNode source, XPathExpression compiledXpath)
        {
            // source must not be null; the expression is evaluated relative to source.
            return source.CreateNavigator().Select(compiledXpath);
        }

        /// <summary>
        /// Create XML node
        /// </summary>
        /// <param name="nodeToUpdate">the parent node</param>
        /// <param name="nameOfNewNode">the name of the new element</param>
        /// <returns>the new node</returns>
        public static XmlNode CreateNode(XmlNode nodeToUpdate, string nameOfNewNode)
        {
            // nodeToUpdate must belong to a document; an XmlDocument passed itself has no
            // OwnerDocument. The element has no namespace, even under a namespaced parent, and is
            // appended as the last child.
            XmlNode newNodePath = nodeToUpdate.OwnerDocument.CreateNode(XmlNodeType.Element, nameOfNewNode, "");
            nodeToUpdate.AppendChild(newNodePath);
            return newNodePath;
        }

        /// <summary>
        /// Update or Create XML node
        /// </summary>
        /// <param name="nodeToUpdate">the XML node</param>
        /// <param name="elementName">the element name</param>
        /// <param name="newText">the new XML node text</param>
        /// <returns>the modified XML node</returns>
        public static XmlNode CreateOrUpdateNode(XmlNode nodeToUpdate, string elementName, string newText)
        {
            // elementName is used as an XPath relative to nodeToUpdate and, when nothing matches,
            // as the new element's name, so it must then be a plain name.
            XmlNode nodePath = nodeToUpdate.SelectSingleNode(elementName);

            if (nodePath == null)
            {
                XmlNode newNode = CreateNode(nodeToUpdate, elementName);
                newNode.InnerText = newText;
                nodePath = newNode;

            }
            else
            {
                // An existing node keeps its text when newText is null or empty. A newly created
                // node always takes newText.
                if (!String.IsNullOrEmpty(newText))
                    nodePath.InnerText = newText;
            }
            return nodePath;
        }

        public static XmlNode CreateOrUpdateAttribute(this XmlNode nodeToUpdate, string attributeName, string value)
        {
            // Attribute and text nodes are mapped to their element, so the attribute lands on that
            // element.
            XmlNode outerElement = OuterElementOrSelf(nodeToUpdate);

            // Append returns the attribute it added, so attribute is never null here.
            XmlAttribute attribute = outerElement.Attributes[attributeName] ??
                                  outerElement.Attributes.Append(outerElement.OwnerDocument.CreateAttribute(attributeName));

            attribute.Value = value;

            // Returns the attribute, not the element.
            return attribute;
        }

        public static XmlNode OuterElementOrSelf(this XmlNode sourceNode)
        {
            switch(sourceNode.NodeType)
            {
                case XmlNodeType.Attribute:
                    return (sourceNode as XmlAttribute).OwnerElement;
                case XmlNodeType.Text:
                    return (sourceNode as XmlText).ParentNode;
                case XmlNodeType.Element:
                    return sourceNode;
                default:
                    throw new InvalidOperationException("Unsupported node type of '"+ sourceNode.NodeType.ToString() +"'");
            }
        }

        /// <summary>
        /// Allows a set of paramters to be used in the XPath expression. 
        /// 
        /// 2D Array of variables to be used in the xpath expression example: //img[@src=$imageName]
        /// { {"$imageName", "random_image.gif"} }
        /// 
        /// NB the $ in front of the variable name denoting the fact is a parameter in the Xpath expression
        /// </summary>
        /// <param name="source">source node</param>
        /// <param name="compiledXpath">compiled xpath</param>
        /// <param name="variables">list of variables</param>
        /// <returns>xml node iterator</returns>
        public static XPathNodeIterator GetXPathNodeIterator(XmlNode source, XPathExpression compiledXpath, string[,] variables)
        {
            DynamicContext	gloContext = new DynamicContext();
			
            // Null or empty variables take the plain path, with no variable context.
            if (variables != null && variables.Length > 0)
            {
                for (int i = 0; i < variables.GetLength (0); i++ )
                {
                    gloContext.AddVariable(variables[i, 0], variables[i, 1]); 
                }
            }
            else
            {
                return GetXPathNodeIterator(source, compiledXpath);
            }

            try
            {
                // The expression is cloned so the shared compiled expression is not bound to this
                // call's variables.
                XPathExpression tempXPath = compiledXpath.Clone();
                tempXPath.SetContext(gloContext); 
                return source.CreateNavigator().Select(tempXPath);
            }
            catch (Exception ex)
            {
                // Errors are only written to the console, and the method then returns null.
                Console.WriteLine(ex.ToString());
            }
            return null;
        }

        /// <summary>
        /// Retrieve an XmlNode from the source document, using an XPath expression.
        /// </summary>
        /// <example>
        /// <code>
        /// void MyMethod()
        /// {
        ///    SingleRule r = new SingleRule(
        ///        XmlUtils.GetXmlNode(this.XmlDoc.DocumentElement, "number[@Type='MonthsAtCurrentAddress']")
        /// }
        /// </code>
        /// </example>
        /// <param name="source">The source node to extract values from</param>
        /// <param name="xPath">A valid XPath expression to find the node</param>
        /// <returns>The node if it exists, else null.</returns>
        public static XmlNode GetXmlNode(XmlNode source, string xPath)
        {
            // NB changed to avoid null pointer exception whilst keeping intellisense behaviour
            XPathExpression compiledXPath = DynamicContext.Compile(xPath);
            return GetXmlNode(source, compiledXPath);
        }

        /// <summary>
        /// Retrieve an XmlNode from the source document, using an XPath expression.
        /// </summary>
        /// <example>
        /// <code>
        /// void MyMethod()
        /// {
        ///    SingleRule r = new SingleRule(
        ///        XmlUtils.GetXmlNode(this.XmlDoc.DocumentElement, DynamicContext.Compile("number[@Type='MonthsAtCurrentAddress']")
        /// }
        /// </code>
        /// </example>
        /// <param name="source">The source node to extract values from</param>
        /// <param name="compiledXPath">A valid XPath expression to find the node</param>
        /// <returns>The node if it exists, else null.</returns>
        public static XmlNode GetXmlNode(XmlNode source, XPathExpression compiledXPath)
        {
            // NB changed to avoid null pointer exception whilst keeping intellisense behaviour
            XmlNodesEnumerable iterator = GetXmlNodesEnumerable(source, compiledXPath);
            // All matches are gathered before the first one is taken; no match gives null.
            XmlNode[] returnArry = iterator.ToArray();
            if (returnArry.Length != 0)
            {
                return returnArry[0];
            }
            else
            {
                return null;
            }
        }

        public static XmlNode GetXmlNode(XmlNode source, XPathExpression compiledXPath, string[,] variables)
        {
            // NB changed to avoid null pointer exception whilst keeping intellisense behaviour
            XmlNodesEnumerable iterator = GetXmlNodesEnumerable(source, compiledXPath, variables);
            XmlNode[] returnArry = iterator.ToArray();
            if (returnArry.Length != 0)
            {
                return returnArry[0];
            }
            else
            {
                return null;
            }
        }

        public static XmlNodesEnumerable GetXmlNodesEnumerable(XmlNode source, XPathExpression compiledXpath)
        {
            return new XmlNodesEnumerable(GetXPathNodeIterator(source, compiledXpath));
        }

        public static XmlNodesEnumerable GetXmlNodesEnumerable(XmlNode source, XPathExpression compiledXpath, string[,] variables)
        {
            return new XmlNodesEnumerable(GetXPathNodeIterator(source, compiledXpath, variables));
        }

        /// <summary>
        /// get the attribute specified from the xmldocument. The document element is used to get the attribute from
        /// </summary>
        /// <param name="xmlDoc">input xmldocument</param>
        /// <param name="attribute">attribute to get</param>
        /// <returns>the value of the attribute</returns>
        public static string GetAttribute(XmlDocument xmlDoc, string attribute)
        {
            // HasChildNodes guards an empty document, whose DocumentElement would be null.
            if (xmlDoc != null && xmlDoc.HasChildNodes)
            {
                return GetAttribute(xmlDoc.DocumentElement, attribute);
            }
            return string.Empty;
        }


        /// <summary>
        /// get the attribute specified from the xml node
        /// </summary>
        /// <param name="node">input xml node</param>
        /// <param name="attribute">attribute name </param>
        /// <param name="xPath">xpath of the node</param>
        /// <returns>the value of the attribute</returns>
        public static string GetAttribute(XmlNode node, string attribute, string xPath)
        {
            // Even with no args, xPath goes through string.Format, so literal braces in it must be
            // doubled.
            return GetAttribute(node, attribute, xPath, new object[] { });
        }

        /// <summary>
        /// get the attribute specified from the xml node
        /// </summary>
        /// <param name="node">input xml node</param>
        /// <param name="attribute">attribute name </param>
        /// <param name="xPath">xpath of the node</param>
        /// <param name="args">any args to insert into the xpath</param>
        /// <returns>the value of the attribute</returns>
        public static string GetAttribute(XmlNode node, string attribute, string xPath, params object[] args)
        {
            if (node != null)
            {
                // Args are substituted with string.Format: "item[@id='{0}']" with 5 gives
                // "item[@id='5']".
                xPath = string.Format(xPath, args);
                XmlNode nodeValue = node.SelectSingleNode(xPath);
                if (nodeValue != null)
                {
                    return GetAttribute(nodeValue, attribute);
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// get the attribute specified from the xml node
        /// </summary>
        /// <param name="node">input xml node</param>
        /// <param name="attribute">attribute name</param>
        /// <returns>the value of the attribute</returns>
        public static string GetAttribute(XmlNode node, string attribute)
        {
            if (node != null && !string.IsNullOrEmpty(attribute))
            {
                try
                {
                    // A missing attribute gives an empty string, the same result as an empty
                    // value.
                    if (node.Attributes[attribute] != null)
                    {
                        return node.Attributes[attribute].Value;
                    }
                }
                catch (XmlException ex)
                {
                    Logging.Log.Debug(ex.Message, ex);
                }
            }
            return string.Empty;
        }


        public static void SetDouble(XmlNode searchNode, string xpath, double value)
        {
            // Convert.ToString uses the current culture, so 1.5 may be written as "1,5".
            SetInnerText(searchNode, xpath, Convert.ToString(value));
        }

        public static void SetInnerText(XmlNode searchNode, string xpath, string innerText)
        {
            XmlNode node = searchNode.SelectSingleNode(xpath);
            if (node == null)
            {
                // A missing node throws instead of being created; CreateOrUpdateNode creates it.
                throw new NullReferenceException(string.Format("The xpath '{0}' resulted in no nodes being selected", xpath));
            }
            node.InnerText = innerText;
        }

        /// <summary>
        /// Encapsulate the xmldocument into a message. (for adding to a MSMQ queue)
        /// </summary>
        /// <param name="xmlDoc">the input xmldoc</param>
        /// <returns>the MSMQ message</returns>
        public static Message CreateMSMQXmlMessage(XmlDocument xmlDoc, string theQueue)
        {
            //We need to write out the document without a declaration as the legacy
            //side can't handle this.

            XmlSerializer xSer = new XmlSerializer(typeof(XmlDocument));
            MemoryStream mStream = new MemoryStream();

            // With UTF-16 the output starts with a 2-byte byte-order mark, which the copy below
            // skips.
            Encoding encoding = Encoding.Unicode;
            XmlTextWriter xTextWriter = new XmlTextWriterNoDeclaration(mStream, encoding);
            xTextWriter.Formatting = Formatting.None;
            xSer.Serialize(xTextWriter, xmlDoc);
            xTextWriter.Flush();
            mStream.Seek(0, SeekOrigin.Begin);

            //Now send just the specific bits of the  memory stream.
            MemoryStream nMemStream = new MemoryStream();
            // GetBuffer can be longer than the data, so Length bounds the copy. The offset of 2
            // drops the byte-order mark.
            nMemStream.Write(mStream.GetBuffer(), 2, (int)mStream.Length - 2);
            return new Message() { BodyStream = nMemStream };
        }


        /// <summary>
        /// load an xmldocument from file
        /// </summary>
        /// <param name="filename">input file name</param>
        /// <returns>loaded xmldocument</returns>
        public static XmlDocument LoadXmlDocFromFile(string filename)
        {
            if (filename == null)
            {
                throw new ArgumentNullException("filename", "Filename cannot be null");
            }
            if (filename.Length == 0)
            {
                throw new ArgumentException("Filename must be entered", "filename");
            }

            // A missing file returns null rather than throwing, so callers must check the result.
            if (File.Exists(filename))
            {
                XmlTextReader reader = null;
                try
                {
                    reader = new XmlTextReader(filename);
                    // Whitespace-only text is dropped, so indentation in the file does not become
                    // nodes.
                    reader.WhitespaceHandling = WhitespaceHandling.None;
                    XmlDocument xml = new XmlDocument();
                    xml.Load(reader);
                    return xml;
                }
                finally
                {
                    if (reader != null)
                    {
                        reader.Close();
                    }
                }
            }
            else
            {
                return null;
            }
             
        
        }

        public static string GetInnerText(XmlNode node, string xPath)
        {
            return GetInnerText(node, xPath, new object[] { });
        }

        public static string GetInnerText(XmlNode node, string xPath, params object[] args)
        {
            if (node != null)
            {
                xPath = string.Format(xPath, args);
                XmlNode nodeValue = node.SelectSingleNode(xPath);
                if (nodeValue != null)
                {
                    return nodeValue.InnerText;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// transform the formdata using the supplied stylesheet
        /// </summary>
        /// <param name="stylesheet">xsl stylesheet</param>
        /// <param name="formData">form data to transform (xmldoc)</param>
        /// <param name="xslArg">xsl argument list</param>
        /// <returns>xmldoc representing the transformed formData</returns>
        public static XmlDocument TransformXsltDocument(XmlDocument stylesheet, IXPathNavigable formData, XsltArgumentList xslArg)
        {
            XslCompiledTransform myXslTrans = new XslCompiledTransform();
            XmlUrlResolver resolver = new XmlUrlResolver();
            // XsltSettings(false, true) disables the document() function and enables embedded
            // script; the resolver handles xsl:include and xsl:import.
            XsltSettings settings = new XsltSettings(false, true);
            myXslTrans.Load(stylesheet, settings, resolver);

            XmlDocument retDocument = new XmlDocument();
            using (Stream outputStream = new MemoryStream())
            {

                XmlTextWriter myWriter = new XmlTextWriter(outputStream, System.Text.Encoding.UTF8);
                myXslTrans.Transform(formData, xslArg, myWriter);

                myWriter.Flush();

                // The stream is rewound so that Load reads the transform output from its first
                // byte.
                outputStream.Position = 0;
                retDocument.Load(outputStream);
            }
            return retDocument;

        }
        /// <summary>
        /// Using the full signature of the method with all the parameters, utilising the XmlTextReader and
        /// XslCompiledTransform class to improve performance
        /// Refer to MSDN Article at http://msdn.microsoft.com/msdnmag/issues/02/03/XSLTspeed/
        /// for further discussion.
        /// </summary>
        public static bool TransformXsltDocument(XmlDocument stylesheet, XmlDocument formData, XsltArgumentList xslArg, string outputPath)
        {
            XslCompiledTransform myXslTrans = new XslCompiledTransform();
            XmlUrlResolver resolver = new XmlUrlResolver();
            XsltSettings settings = new XsltSettings(false, true);

            myXslTrans.Load(stylesheet, settings, resolver);
            XmlTextWriter myWriter = null;

            try
            {
                myWriter = new XmlTextWriter(outputPath, System.Text.Encoding.UTF8);
                myXslTrans.Transform(formData, xslArg, myWriter);
                myWriter.Flush();
            }
            finally
            {
                if (myWriter != null)
                {
                    myWriter.Close();
                }
            }
            // Always true; failures surface as exceptions.
            return true;
        }

        public static void SetNodeScope(XmlNode node, bool inScope)
        {
            // node must be an element in a document. The in_scope attribute is created when
            // missing.
            XmlAttribute nodeScopeAtt = node.Attributes["in_scope"];
            if (nodeScopeAtt == null)
            {
                nodeScopeAtt = node.OwnerDocument.CreateAttribute("in_scope");
                node.Attributes.Append(nodeScopeAtt);
            }
            nodeScopeAtt.Value = inScope ? "1" : "0";
        }

        /// <summary>
        /// set this node to be in scope
        /// </summary>
        /// <param name="node">the node to set in scope</param>
        public static void EnsureNodeInScope(XmlNode node)
        {
            XmlAttribute nodeScopeAtt = node.Attributes["in_scope"];
            // Only an existing in_scope attribute is updated; a node without one already counts as
            // in scope.
            if (nodeScopeAtt != null)
            {
                nodeScopeAtt.Value = "1";
            }

        }

       
        /// <summary>
        /// check wether the input node is in scope or not
        /// </summary>
        /// <param name="node">input node</param>
        /// <returns>true if the node is in scope</returns>
        public static bool ObsoleteGetInScope(XmlNode node)
        {
            // Any value other than "0", including a missing attribute, counts as in scope.
            return GetAttribute(node, "in_scope") != "0";
        }

        public static string GetInScopeNodeValue(XmlNode data, string xPath)
        {
            string result = string.Empty;
            XmlNode resultParent = data.SelectSingleNode(xPath);
            if (resultParent != null && ObsoleteGetInScope(resultParent))
            {
                // A value attribute takes priority over inner text. A missing or out-of-scope node
                // gives an empty string.
                if (resultParent.Attributes["value"] != null)
                {
                    result = resultParent.Attributes["value"].Value;
                }
                else
                {
                    result = resultParent.InnerText;
                }
            }
            return result;
        }

        /// <summary>
        /// Converts an XmlNodeList into an ArrayList. Useful in .NET 1.1 when the XmlNodeList doesn't support 
        /// addition or removal of nodes.
        /// </summary>
        /// <param name="nodeList">The XmlNodeList to convert to an ArrayList</param>
        /// <returns>(if no exception occers) The converted object populated with the nodes from the supplied XmlNodeList</returns>
        public static ArrayList ConvertToArrayList(XmlNodeList nodeList)
        {
            ArrayList result = new ArrayList();
            if (nodeList != null)
            {
                IEnumerator enumerator = nodeList.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    result.Add(enumerator.Current);
                }
            }
            return result;
        }
    }
}
