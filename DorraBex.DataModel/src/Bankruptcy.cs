/*
 * Holds one bankruptcy record as an item in a model collection, built with its parent model. Each
 * property keeps its value in a private backing field and sends every write through the base
 * class's SetField. Attributes mark all four properties as mandatory and add bounds to the debt
 * amount and the explanation's length.
 */
using System;
using DorraBex.Framework.Model;
using DorraBex.Framework.Validation.Attributes;
using Monetary = DorraBex.DataModel.ValidationRules.Constants.Monetary;

namespace DorraBex.DataModel{
    
    /// <summary>
    /// ClassName. This class is responsible for data model object <c>Bankruptcy</c>
    /// </summary>
    public class Bankruptcy : ModelCollectionItem {

        private DateTime? _declaredDate;
        /// <summary>
        /// Nullable, so an amount that was never entered stays distinct from a debt of zero.
        /// </summary>
        private Int32? _outstandingDebt;
        private DateTime? _dischargeDate;
        private String _explaination;

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="parent">The parent</param>
        public Bankruptcy(ModelBase parent) 
            : base(parent){

            
        }
        
        [Mandatory]
        
        
        public DateTime? DeclaredDate{
            get{
                 return this._declaredDate;
            }
            set{
                // The lambda hands SetField the property itself rather than its value, and the
                // same pattern repeats in each setter below.
                SetField(ref _declaredDate, value, () => DeclaredDate);
            }
        }
        [Mandatory]
        [IntRange(Monetary.MinValueNearestPound, Monetary.MaxValueNearestPound)]
        
        public Int32? OutstandingDebt{
            get{
                 return this._outstandingDebt;
            }
            set{
                SetField(ref _outstandingDebt, value, () => OutstandingDebt);
            }
        }
        [Mandatory]
        
        
        public DateTime? DischargeDate{
            get{
                 return this._dischargeDate;
            }
            set{
                SetField(ref _dischargeDate, value, () => DischargeDate);
            }
        }
        [Mandatory]
        [Length(0, 180)]
        
        public String Explaination{
            get{
                 return this._explaination;
            }
            set{
                SetField(ref _explaination, value, () => Explaination);
            }
        }
    }
}
