using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;

namespace DorraBex.Shared.Utilities
{
    /// <summary>
    /// An XPath context that holds named string variables ($name in an expression), set with AddVariable.
    /// </summary>
    public class DynamicContext : XsltContext
    {
        /// <summary>
        /// Keyed by local name only. The prefix is ignored when resolving, so $a:x and $x reach the
        /// same variable.
        /// </summary>
        private readonly Dictionary<string, IXsltContextVariable> variables = new Dictionary<string, IXsltContextVariable>();

        public DynamicContext() : base(new NameTable())
        {
        }

        /// <summary>
        /// An expression compiled here sees these variables only after SetContext is called with a
        /// DynamicContext.
        /// </summary>
        public static XPathExpression Compile(string xpath)
        {
            return XPathExpression.Compile(xpath);
        }

        /// <summary>
        /// Adding a name again replaces the earlier value.
        /// </summary>
        public void AddVariable(string name, string value)
        {
            variables[name] = new Variable(value);
        }

        /// <summary>
        /// An unknown name gives null.
        /// </summary>
        public override IXsltContextVariable ResolveVariable(string prefix, string name)
        {
            IXsltContextVariable variable;
            return variables.TryGetValue(name, out variable) ? variable : null;
        }

        /// <summary>
        /// Extension functions are never resolved here.
        /// </summary>
        public override IXsltContextFunction ResolveFunction(string prefix, string name, XPathResultType[] argTypes)
        {
            return null;
        }

        public override int CompareDocument(string baseUri, string nextbaseUri)
        {
            return 0;
        }

        /// <summary>
        /// Whitespace in the document is always kept.
        /// </summary>
        public override bool PreserveWhitespace(XPathNavigator node)
        {
            return true;
        }

        public override bool Whitespace
        {
            get { return true; }
        }

        private class Variable : IXsltContextVariable
        {
            private readonly string value;

            public Variable(string value)
            {
                this.value = value;
            }

            /// <summary>
            /// Always a string, never a number or node set.
            /// </summary>
            public object Evaluate(XsltContext xsltContext)
            {
                return value;
            }

            public bool IsLocal
            {
                get { return false; }
            }

            public bool IsParam
            {
                get { return false; }
            }

            public XPathResultType VariableType
            {
                get { return XPathResultType.String; }
            }
        }
    }
}
