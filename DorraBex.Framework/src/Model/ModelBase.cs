/*
 * Base for model objects that track per-property changes, validation errors and relevance, and
 * pass them along a parent/child tree of ModelBase instances. Subclasses assign properties through
 * SetField, which marks the object modified and raises ModelChanged, then PropertyChanged with old
 * and new values. Errors and relevance live in ValidationState and RelevanceState, whose events
 * are forwarded here, and a property counts as relevant only if the property holding this object
 * on its parent is relevant too. Child models are found by reflection, which drives the recursive
 * HasErrors, IsModified and Clear, while XML reading and writing go to extension classes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Xml.Schema;
using System.Xml.Serialization;
using DorraBex.Framework.Extensions;
using DorraBex.Utilities.NumberUtils;
using DorraBex.Utilities.StringUtils;

namespace DorraBex.Framework.Model
{
    public abstract class ModelBase : INotifyPropertyChanged, INotifyDataErrorInfo, INotifyRelevanceChanged, IXmlSerializable, IRuleMetaData
    {
        /// <summary>
        /// Counted once in the constructor, where GetType() is already the most derived type.
        /// HasRelevance compares it with the number of names RelevanceState holds.
        /// </summary>
        private readonly int _propertyCount;
        /// <summary>
        /// Filled lazily by PropertyNameOnParent on its first read, then reused.
        /// </summary>
        private string _propertyNameOnParent;

        /// <summary>
        /// Holds only this object's own flag; the IsModified getter also checks the children.
        /// </summary>
        private bool _isModified;

        /// <summary>
        /// Explicit interface member; the setter replaces the whole list instead of merging into
        /// it.
        /// </summary>
        List<ModelBaseRuleMetaData> IRuleMetaData.Rules { get { return _rules; } set { _rules = value; } }
        private List<ModelBaseRuleMetaData> _rules = new List<ModelBaseRuleMetaData>();

        /// <summary>
        /// Parent is null for a root. Listening to the parent's RelevanceChanged lets this object
        /// re-announce its properties when the parent property holding it changes relevance.
        /// </summary>
        protected ModelBase(ModelBase parent)
        {
            Parent = parent;

            _validationState.StateChanged += OnErrorsChanged;
            _relevanceState.StateChanging += OnRelevanceChanging;
            _relevanceState.StateChanged += OnRelevanceChanged;
            
            if (Parent != null)
            {
                Parent.RelevanceChanged += OnParentRelevanceChanged;
            }

            _propertyCount = GetType().GetModelProperties().Count();
        }

        public ModelBase Parent { get; private set; }

        /// <summary>
        /// Checks run in this order: type check, early return when unchanged, expression shape,
        /// then the ModelBase rule. Example: SetField(ref _amount, 5m, () =&gt; Amount) with
        /// _amount null stores 5, sets _isModified, raises ModelChanged("Amount"), then
        /// PropertyChanged with old null and new 5.
        /// </summary>
        protected void SetField<T>(ref T field, T value, Expression<Func<T>> selectorExpression)
        {
            if(typeof(T).IsNotValidTypeForModel())
            {
                throw new InvalidOperationException("The type " + typeof(T).Name + " is not valid for use in the Model. Valid types are ModelBase, Nullable<> and String.");
            }

            // Returns before the expression is validated, so an unchanged assignment never throws
            // for a badly formed selector.
            if (EqualityComparer<T>.Default.Equals(field, value) && DecimalUtil.DecimalPrecisionMatches(field, value)) return;

            ValidateFieldLambda(selectorExpression);
            // Tests the old value, so a ModelBase field can be set once while it is null.
            // Reassigning the same instance already returned above.
            if (field is ModelBase) throw new InvalidOperationException("Properties of type ModelBase are immutable");
            var oldValue = field;
            field = value;
            _isModified = true;

            if (field is ModelBase) ((ModelBase)(object)field).ErrorsChanged += OnChildErrorsChanged;
            // The cast is guaranteed by ValidateFieldLambda.
            var propertyName = ((MemberExpression)selectorExpression.Body).Member.Name;

            OnModelChanged(propertyName);
            OnPropertyChanged(propertyName, oldValue, field);
        }

        internal event Action<ModelBase, string> ModelChanged;
        internal event Action<object, string, object> RelevanceChanging;
        public event PropertyChangedEventHandler PropertyChanged;
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;
        public event Action<object, string> RelevanceChanged;

        internal RelevanceState RelevanceState { get { return _relevanceState; } }
        private readonly RelevanceState _relevanceState = new RelevanceState();

        internal ValidationState ValidationState { get { return _validationState; } }
        private readonly ValidationState _validationState = new ValidationState();


        public virtual IEnumerable GetErrors(string propertyName)
        {
            // Errors stored for an irrelevant property are hidden, and relevance includes the
            // parent chain.
            if(!IsRelevant(propertyName)) return new string[0];
            return _validationState.GetErrors(propertyName);
        }

        public virtual bool HasErrors
        {
            get
            {
                // Recurses through every child model, so one error anywhere below makes the root
                // report errors.
                return _validationState.GetPropertyNames().Any(propertyName => IsRelevant(propertyName) && _validationState.HasError(propertyName)) ||
                    GetModelBaseChildren().Any(mb => mb.HasErrors);
            }
        }

        internal IEnumerable<ModelBase> GetModelBaseChildren()
        {
            // Reads the child property values by reflection on each call.
            return GetType().GetModelProperties().Where(p => p.PropertyType.IsModelBase()).Select(p => p.GetValue(this, null) as ModelBase);
        }

        public bool HasError(string propertyName)
        {
            return IsRelevant(propertyName) && _validationState.HasError(propertyName);
        }

        public bool HasError(string[] propertyNames)
        {
            // True if any listed property is relevant and has an error; an empty array gives
            // false.
            return propertyNames.Any(HasError);
        }

        public bool IsRelevant(string propertyName)
        {
            return(CombineParentRelevance(_relevanceState.IsRelevant(propertyName)));
        }

        /// <summary>
        /// Relevance of the property named by the expression, e.g. IsRelevant(() => item.Amount).
        /// </summary>
        public bool IsRelevant<TProperty>(Expression<Func<TProperty>> propertyExpression)
        {
            return IsRelevant(StringFrom.Expr(propertyExpression));
        }

        public virtual bool HasRelevance { get { return (CombineParentRelevance(_relevanceState.GetPropertyNames().Length != _propertyCount)) || _relevanceState.GetPropertyNames().Any(IsRelevant); } }
  
        /// <summary>
        /// If there is no parent, or the property itself is irrelevant, returns the property's own
        /// relevance. Otherwise it asks the parent about the property holding this object, which
        /// recurses to the root. Example: Amount is relevant here, but the parent's property
        /// holding this object is not, so the result is false.
        /// </summary>
        private bool CombineParentRelevance(bool isPropertyRelevant) { return Parent == null || !isPropertyRelevant ? isPropertyRelevant : Parent.IsRelevant(this); }

        /// <summary>
        /// The getter ORs in every child. The private setter pushes the value down to every child,
        /// which is how ClearModified resets the whole subtree.
        /// </summary>
        public virtual bool IsModified
        {
            get
            {
                return _isModified || GetModelBaseChildren().Any(mb => mb.IsModified);
            }
            private set
            {
                _isModified = value;
                foreach (var child in GetModelBaseChildren())
                {
                    child.IsModified = _isModified;
                }
            }
        }

        public virtual void Clear()
        {
            foreach (var propertyInfo in GetType().GetModelProperties())
            {
                var propertyType = propertyInfo.PropertyType;
                // Only value properties with a non-private setter are nulled. Child models are
                // cleared in place instead of replaced, which keeps to SetField's once-only rule.
                if (propertyType.IsModelValueProperty() && propertyInfo.GetSetMethod(true) != null &&
                    !propertyInfo.GetSetMethod(true).IsPrivate)
                {
                    propertyInfo.SetValue(this, null, null);
                }
                else if (propertyType.IsModelBase())
                {
                    ((ModelBase) propertyInfo.GetValue(this, null)).Clear();
                }
            }
            // Reset after the loop, so it overrides anything the setters flagged while clearing.
            _isModified = false;
        }

        public void ClearModified()
        {
            IsModified = false;
        } 

        /// <summary>
        /// A child's relevance is the relevance of the parent property that holds it.
        /// </summary>
        internal bool IsRelevant(ModelBase child) { return IsRelevant(child.PropertyNameOnParent); }

        private static void ValidateFieldLambda<T>(Expression<Func<T>> selectorExpression)
        {
            if (selectorExpression == null) throw new ArgumentNullException("selectorExpression");
            var memberExpression = selectorExpression.Body as MemberExpression;
            if (memberExpression == null) throw new ArgumentException("Expression should be in the form () => MyProp", "selectorExpression");
            if (memberExpression.Member as System.Reflection.PropertyInfo == null) throw new ArgumentException("Expression should be in the form () => MyProp", "selectorExpression");
            // Accepts only () => Prop, where the body reads a property from a captured constant
            // such as the instance itself. Fields, method calls and static properties are
            // rejected.
            if (!(memberExpression.Expression is ConstantExpression)) throw new ArgumentException("Expression should be in the form () => MyProp", "selectorExpression");
        }

        protected void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }

        private void OnPropertyChanged(string propertyName, object oldValue, object newValue)
        {
            var handler = PropertyChanged;
            // The derived event args carry the old and new values for subscribers that cast to
            // them.
            if (handler != null) handler(this, new ModelBasePropertyChangedEventArgs(propertyName, oldValue, newValue));
        }

        private void OnModelChanged(string propertyName)
        {
            var handler = ModelChanged;
            if (handler != null) handler(this, propertyName);
        }

        protected void OnErrorsChanged(string propertyName)
        {
            var handler = ErrorsChanged;
            if (handler != null) handler(this, new DataErrorsChangedEventArgs(propertyName));
        }     

        private void OnRelevanceChanged(string propertyName)
        {
            // Suppressed while this whole object is irrelevant on its parent, because none of its
            // properties can show as relevant then.
            if (Parent != null && !Parent.IsRelevant(this)) return;
            RaiseRelevanceChanged(propertyName);
        }

        private void OnRelevanceChanging(string propertyName, object result)
        {
            var handler = RelevanceChanging;
            if (handler != null) handler(this, propertyName, result);
        }

        private void OnParentRelevanceChanged(object modelBase, string s)
        {
            if (s != PropertyNameOnParent) return;
            // Runs when the parent's relevance event names the property holding this object, so
            // the combined relevance of this object's self-relevant properties may have flipped.
            // ToArray takes a snapshot before any handlers run.
            foreach (var propertyName in GetPropertyNames().Where(pn => _relevanceState.IsRelevant(pn)).ToArray())
            {
                RaiseRelevanceChanged(propertyName);
            }
        }

        protected virtual void RaiseRelevanceChanged(string propertyName)
        {
            // ErrorsChanged is raised only when an error is stored, because GetErrors depends on
            // relevance. The plain PropertyChanged lets bindings read the value again.
            OnModelChanged(propertyName);
            var handler = RelevanceChanged;
            if (handler != null) handler(this, propertyName);
            if (_validationState.HasError(propertyName)) OnErrorsChanged(propertyName);
            OnPropertyChanged(propertyName);
        }

        private void OnChildErrorsChanged(object sender, DataErrorsChangedEventArgs args)
        {
            // The variable holds the sending child, not a name. Its event is reported here under
            // the property that holds it.
            var propertyName = sender as ModelBase; 
            if (propertyName == null) return;

            OnErrorsChanged(propertyName.PropertyNameOnParent);
        }

        public string PropertyNameOnParent
        {
            // A root uses its type name; otherwise the parent looks up the property holding this
            // instance.
            get { return _propertyNameOnParent ?? (_propertyNameOnParent = Parent == null ? GetType().Name : Parent.GetNameOfChild(this)); }
        }

        protected virtual IEnumerable<string> GetPropertyNames() { return GetType().GetModelProperties().Select(pi => pi.Name); }

        protected virtual string GetNameOfChild(ModelBase child)
        {
            // Matches by exact type and by reference; First throws if no property holds this
            // child.
            return GetType().GetModelProperties().Where(pi => pi.PropertyType == child.GetType()).First(pi => pi.GetValue(this, null) == child).Name;
        }

        public XmlSchema GetSchema()
        {
            // IXmlSerializable allows null here.
            return null;
        }

        public void ReadXml(System.Xml.XmlReader reader)
        {
            ModelBaseDeserializationExtensions.ReadXml(this, reader);
        }

        public void WriteXml(System.Xml.XmlWriter writer)
        {
            ModelBaseSerializationExtensions.WriteXml(this, writer);
        }
    }
}
