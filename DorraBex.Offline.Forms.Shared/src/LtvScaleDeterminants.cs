/*
 * Carries the four inputs that GetMaximumLTV reads. The repayment method and porting flag choose
 * the value column, and the new-build flag decides whether the property type caps the result.
 * Flags left unset are false, so a new instance counts as not porting and not a new build.
 */
using DorraBex.Shared.Utilities;
using DorraBex.Shared.Utilities.Enums;
using DorraBex.DataModel.Enums;

namespace DorraBex.Offline.Forms.Shared
{
    public class LtvScaleDeterminants
    {
        private RepaymentMethod _repaymentMethod;

        private bool _isPorting;

        private PropertyType _propertyType;

        private bool _isNewBuild;

        public RepaymentMethod RepaymentMethod
        {
            get => _repaymentMethod;
            set => _repaymentMethod = value;
        }
        
        public bool IsPorting
        {
            get => _isPorting;
            set => _isPorting = value;
        }
        
        public PropertyType PropertyType
        {
            get => _propertyType;
            set => _propertyType = value;
        }
        
        public bool IsNewBuild
        {
            get => _isNewBuild;
            set => _isNewBuild = value;
        }
    }
}
