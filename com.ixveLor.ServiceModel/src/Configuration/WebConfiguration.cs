/*
 * Resolves each web setting through a chain of instances. A getter returns the local value when
 * that setting's bit is set in mConfiguredFields; otherwise it asks mParent, and at the top of the
 * chain it falls back to a static default. Setters store the value and set the bit, while Reset
 * methods clear only the bit. CopyFrom and CopyTo go through the public properties, so the
 * setters' checks and flag updates apply to copied values too. The recursive getters rely on the
 * Parent setter to keep the chain free of cycles.
 */
using System;
using System.Net;
using com.ixveLor.Net;

namespace com.ixveLor.ServiceModel.Configuration
{
    /// <summary>
    /// Web settings where each value not set locally is taken from Parent, and then from the static
    /// defaults. Reset methods clear the local flag, so the value is inherited again.
    /// </summary>
    public class WebConfiguration
    {
        /// <summary>
        /// Default timeout in milliseconds, which is 30 seconds.
        /// </summary>
        public static readonly int DefaultTimeout = 0x7530;
        /// <summary>
        /// These defaults are used by a getter only when no instance along the chain has configured
        /// that field.
        /// </summary>
        public static readonly ContentEncodings DefaultAutomaticDecompression = ContentEncodings.None;
        public static readonly bool DefaultPreAuthenticate = false;
        public static readonly string DefaultUserAgent = string.Empty;

        /// <summary>
        /// Starts at -1, but it is only read once the Timeout flag is set, and the setter forbids
        /// negative values.
        /// </summary>
        private int mTimeout = -1;
        /// <summary>
        /// Followed recursively by every getter whose field is not configured here; a null parent
        /// ends the chain.
        /// </summary>
        private WebConfiguration mParent;
        private string mUrl;
        private ICredentials mCredentials;
        private ContentEncodings mAutomaticDecompression;
        private bool mPreAuthenticate;
        private string mUserAgent;
        /// <summary>
        /// Holds one bit per ConfigurationFields member, and a set bit means the matching m-field
        /// is the value to return. It starts as None, so a new instance inherits everything.
        /// </summary>
        private ConfigurationFields mConfiguredFields;

        /// <summary>
        /// Each member is a separate bit, so any mix fits in one mConfiguredFields value; for
        /// example, Timeout plus Url is 1 | 8 = 9.
        /// </summary>
        [Flags]
        private enum ConfigurationFields
        {
            None = 0,
            Timeout = 1,
            PreAuthenticate = 2,
            AutomaticDecompression = 4,
            Url = 8,
            UserAgent = 0x20,
            Credentials = 0x40
        }

        /// <summary>
        /// Starts with no parent and no configured fields, so getters return the static defaults,
        /// an empty string for Url and null for Credentials.
        /// </summary>
        public WebConfiguration()
        {
        }

        public WebConfiguration(WebConfiguration parent) : this(parent, null, false) { }

        /// <summary>
        /// Copies only the fields that are set on source, or all of them when copyUninitialized is
        /// true. The parent is not copied.
        /// </summary>
        public WebConfiguration(WebConfiguration parent, WebConfiguration source, bool copyUninitialized)
        {
            // Assigns the field directly instead of through Parent and needs no cycle check,
            // because a new instance cannot yet appear in the parent's chain.
            this.mParent = parent;
            if (source != null)
            {
                this.CopyFrom(source, copyUninitialized);
            }
        }

        /// <summary>
        /// Only AutomaticDecompression, PreAuthenticate, Timeout and Url are copied; UserAgent and
        /// Credentials are not. With copyUninitialized, inherited values get fixed as local values
        /// on this instance.
        /// </summary>
        public void CopyFrom(WebConfiguration source, bool copyUninitialized)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }
            else
            {
                if (copyUninitialized || source.GetIsFieldConfigured(ConfigurationFields.AutomaticDecompression))
                {
                    this.AutomaticDecompression = source.AutomaticDecompression;
                }
                if (copyUninitialized || source.GetIsFieldConfigured(ConfigurationFields.PreAuthenticate))
                {
                    this.PreAuthenticate = source.PreAuthenticate;
                }
                if (copyUninitialized || source.GetIsFieldConfigured(ConfigurationFields.Timeout))
                {
                    // Goes through the Timeout setter, which rejects negatives. The source value
                    // is never negative, because its setter and DefaultTimeout keep it at zero or
                    // above.
                    this.Timeout = source.Timeout;
                }
                if (copyUninitialized || source.GetIsFieldConfigured(ConfigurationFields.Url))
                {
                    // The source's Url getter returns either a non-null set value or an empty
                    // string, so the Url setter's null check does not throw here.
                    this.Url = source.Url;
                }
                return;
            }
        }

        public void CopyTo(WebConfiguration target, bool copyUninitialized)
        {
            if (target == null)
            {
                throw new ArgumentNullException("target");
            }
            else
            {
                // Delegates to target.CopyFrom, so the same four fields are copied and the same
                // checks apply.
                target.CopyFrom(this, copyUninitialized);
                return;
            }
        }

        private bool GetIsFieldConfigured(ConfigurationFields field)
        {
            // Returns true when any bit of field is set in the mask. With mConfiguredFields at 9
            // (Timeout and Url), asking for Url gives 8 & 9 = 8, which is true; asking for
            // PreAuthenticate gives 2 & 9 = 0, which is false.
            return ((field & this.mConfiguredFields) != 0);
        }

        private void SetIsFieldConfigured(ConfigurationFields field, bool value)
        {
            if (value)
            {
                this.mConfiguredFields |= field;
            }
            else
            {
                // Clears only this bit and keeps the others; clearing Timeout from 9 gives 9 & ~1
                // = 8, so Url stays set.
                this.mConfiguredFields &= ~field;
            }
        }

        /// <summary>
        /// Walks up the new parent chain and rejects a cycle, so the getters cannot recurse
        /// forever.
        /// </summary>
        public WebConfiguration Parent
        {
            get
            {
                return this.mParent;
            }
            set
            {
                // Starts at the proposed parent itself, so making an instance its own parent
                // throws at once. If a.Parent is b, then setting b.Parent = a walks to a, then to
                // a.mParent, which is b, and throws. A null value skips the loop and detaches the
                // instance.
                for (WebConfiguration ancestor = value; ancestor != null; ancestor = ancestor.mParent)
                {
                    if (ancestor == this)
                    {
                        throw new ArgumentException("Recursive parent detected.", "value");
                    }
                }
                this.mParent = value;
            }
        }

        public string Url
        {
            get
            {
                if (this.GetIsFieldConfigured(ConfigurationFields.Url))
                {
                    return this.mUrl;
                }
                else if (this.mParent != null)
                {
                    return this.mParent.Url;
                }
                else
                {
                    // The end of the chain gives an empty string for an unconfigured Url, so this
                    // getter never returns null.
                    return string.Empty;
                }
            }
            set
            {
                // Rejecting null keeps mUrl non-null whenever the Url bit is set.
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                else
                {
                    this.mUrl = value;
                    this.SetIsFieldConfigured(ConfigurationFields.Url, true);
                    return;
                }
            }
        }

        /// <summary>
        /// Setting null here still counts as configured, which hides a parent's credentials; call
        /// ResetCredentials to inherit them again.
        /// </summary>
        public ICredentials Credentials
        {
            get
            {
                if (this.GetIsFieldConfigured(ConfigurationFields.Credentials))
                {
                    return this.mCredentials;
                }
                else if (this.mParent != null)
                {
                    return this.mParent.Credentials;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                this.mCredentials = value;
                this.SetIsFieldConfigured(ConfigurationFields.Credentials, true);
            }
        }

        /// <summary>
        /// A null value set here still counts as configured and is returned as null instead of
        /// being inherited.
        /// </summary>
        public string UserAgent
        {
            get
            {
                if (this.GetIsFieldConfigured(ConfigurationFields.UserAgent))
                {
                    return this.mUserAgent;
                }
                else if (this.mParent != null)
                {
                    return this.mParent.UserAgent;
                }
                else
                {
                    return DefaultUserAgent;
                }
            }
            set
            {
                this.mUserAgent = value;
                this.SetIsFieldConfigured(ConfigurationFields.UserAgent, true);
            }
        }

        public int Timeout
        {
            get
            {
                if (this.GetIsFieldConfigured(ConfigurationFields.Timeout))
                {
                    return this.mTimeout;
                }
                else if (this.mParent != null)
                {
                    return this.mParent.Timeout;
                }
                else
                {
                    return DefaultTimeout;
                }
            }
            set
            {
                // Zero passes this check and is stored like any other value. Only a value below
                // zero throws, and then neither mTimeout nor the flag changes.
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("value", value, "non-negative value expected.");
                }
                else
                {
                    this.mTimeout = value;
                    this.SetIsFieldConfigured(ConfigurationFields.Timeout, true);
                    return;
                }
            }
        }

        public bool PreAuthenticate
        {
            get
            {
                if (this.GetIsFieldConfigured(ConfigurationFields.PreAuthenticate))
                {
                    return this.mPreAuthenticate;
                }
                else if (this.mParent != null)
                {
                    return this.mParent.PreAuthenticate;
                }
                else
                {
                    return DefaultPreAuthenticate;
                }
            }
            set
            {
                this.mPreAuthenticate = value;
                this.SetIsFieldConfigured(ConfigurationFields.PreAuthenticate, true);
            }
        }

        public ContentEncodings AutomaticDecompression
        {
            get
            {
                if (this.GetIsFieldConfigured(ConfigurationFields.AutomaticDecompression))
                {
                    return this.mAutomaticDecompression;
                }
                else if (this.mParent != null)
                {
                    return this.mParent.AutomaticDecompression;
                }
                else
                {
                    return DefaultAutomaticDecompression;
                }
            }
            set
            {
                this.mAutomaticDecompression = value;
                this.SetIsFieldConfigured(ConfigurationFields.AutomaticDecompression, true);
            }
        }

        /// <summary>
        /// mTimeout keeps its old value, but the getter no longer reads it, and the next set
        /// overwrites it before the flag is set again.
        /// </summary>
        public void ResetTimeout()
        {
            this.SetIsFieldConfigured(ConfigurationFields.Timeout, false);
        }

        public void ResetAutomaticDecompression()
        {
            this.SetIsFieldConfigured(ConfigurationFields.AutomaticDecompression, false);
        }

        public void ResetPreAuthenticate()
        {
            this.SetIsFieldConfigured(ConfigurationFields.PreAuthenticate, false);
        }

        public void ResetUrl()
        {
            this.SetIsFieldConfigured(ConfigurationFields.Url, false);
        }

        public void ResetUserAgent()
        {
            this.SetIsFieldConfigured(ConfigurationFields.UserAgent, false);
        }

        /// <summary>
        /// The next get returns the parent's credentials again, or null at the end of the chain.
        /// Calling this when the field is not configured changes nothing.
        /// </summary>
        public void ResetCredentials()
        {
            this.SetIsFieldConfigured(ConfigurationFields.Credentials, false);
        }
    }
}
