/*
 * Defines an exception hierarchy rooted at ProductException, so callers can catch every product
 * failure through one base type. All constructors are internal, so only this assembly can raise
 * these exceptions, while any caller can catch them.
 */
using System;

namespace DorraBex.Products{
    public class ProductException : Exception{
        internal ProductException():base(){}
        internal ProductException( string message):base(message){}
        internal ProductException( string message, Exception cause):base(message, cause){}
    }
    public class ProductNotFoundException : ProductException{
        internal ProductNotFoundException():base(){}
        internal ProductNotFoundException( string message):base(message){}
        internal ProductNotFoundException( string message, Exception cause):base(message, cause){}
    }

    public class ProductViewException : ProductException {
        internal ProductViewException() : base() { }
        internal ProductViewException( string message) : base(message) { }
        internal ProductViewException( string message, Exception cause) : base(message, cause) { }
    }
    /// <summary>
    /// Only a message constructor exists, so this exception never carries an inner cause.
    /// </summary>
    public class ProductReaderException : ProductException {
        internal ProductReaderException( string message) : base(message) { }
    }
    /// <summary>
    /// Because this type is internal, code outside this assembly can catch it only as
    /// ProductException.
    /// </summary>
    internal class DataProviderException : ProductException{
        internal DataProviderException():base(){}
        internal DataProviderException( string message):base(message){}
        internal DataProviderException( string message, Exception cause):base(message, cause){}
    }
}
