using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using DorraBex.Framework.Interfaces;
using DorraBex.Framework.Model;
using DorraBex.Framework.Validation.Attributes;
using DorraBex.Utilities.StringUtils;

namespace DorraBex.ViewModels.Shared
{
    /// <summary>
    /// Base of the view models. Properties marked [Passthrough(name)] forward to the data model
    /// registered under that name and carry the same property name; their changes, errors and
    /// relevance are taken from that model. Child view models registered against a property pass
    /// their errors and relevance up under that property's name.
    /// </summary>
    public abstract class ViewModelBase : IViewModel, IPassthroughModelProvider
    {
        private const string VisibleSuffix = "Visible";

        private readonly Dictionary<string, PassthroughAttribute> _passthroughProperties;
        private readonly Dictionary<string, ModelBase> _dataModels = new Dictionary<string, ModelBase>();
        private readonly List<Action> _unhookActions = new List<Action>();
        private readonly Dictionary<string, IViewModel> _childViewModels = new Dictionary<string, IViewModel>();
        private List<INavigationBarControl> _buttons = new List<INavigationBarControl>();
        private bool _disposed;

        protected ViewModelBase()
            : this(null)
        {
        }

        /// <summary>
        /// A data model given here is registered under the empty name, the default of
        /// [Passthrough].
        /// </summary>
        protected ViewModelBase(ModelBase dataModel)
        {
            _passthroughProperties = GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Select(p => new { p.Name, Attribute = (PassthroughAttribute)p.GetCustomAttributes(typeof(PassthroughAttribute), true).FirstOrDefault() })
                .Where(p => p.Attribute != null)
                .GroupBy(p => p.Name)
                .ToDictionary(g => g.Key, g => g.First().Attribute);

            if (dataModel != null)
            {
                RegisterDataModel(string.Empty, dataModel);
            }
        }

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;
        public event Action<object, string> RelevanceChanged;
        public event PropertyChangedEventHandler FocusChanged;

        #endregion

        #region Registration

        /// <summary>
        /// Makes the model the source of the [Passthrough(name)] properties. Registering another
        /// model under a name already used replaces the first one.
        /// </summary>
        protected T RegisterDataModel<T>(string name, T dataModel) where T : ModelBase
        {
            name = name ?? string.Empty;
            ModelBase existing;
            if (_dataModels.TryGetValue(name, out existing) && ReferenceEquals(existing, dataModel))
            {
                return dataModel;
            }

            _dataModels[name] = dataModel;
            if (dataModel == null)
            {
                return null;
            }

            PropertyChangedEventHandler propertyChanged = (sender, args) => HandleDataModelPropertyChanged(name, dataModel, args.PropertyName);
            EventHandler<DataErrorsChangedEventArgs> errorsChanged = (sender, args) => HandleDataModelErrorsChanged(name, dataModel, args.PropertyName);
            Action<object, string> relevanceChanged = (sender, propertyName) => HandleDataModelRelevanceChanged(name, dataModel, propertyName);

            dataModel.PropertyChanged += propertyChanged;
            dataModel.ErrorsChanged += errorsChanged;
            dataModel.RelevanceChanged += relevanceChanged;
            _unhookActions.Add(() =>
            {
                dataModel.PropertyChanged -= propertyChanged;
                dataModel.ErrorsChanged -= errorsChanged;
                dataModel.RelevanceChanged -= relevanceChanged;
            });

            return dataModel;
        }

        /// <summary>
        /// The child's errors and relevance count as those of the property named by the expression.
        /// </summary>
        protected T RegisterChildViewModel<T>(T childViewModel, Expression<Func<T>> property) where T : class, IViewModel
        {
            var propertyName = StringFrom.Expr(property);
            _childViewModels[propertyName] = childViewModel;
            if (childViewModel == null)
            {
                return null;
            }

            EventHandler<DataErrorsChangedEventArgs> errorsChanged = (sender, args) =>
            {
                // Only events raised by the child itself, which is still the registered one.
                if (IsRegisteredChild(propertyName, childViewModel))
                {
                    OnErrorsChanged(new DataErrorsChangedEventArgs(propertyName));
                }
            };
            Action<object, string> relevanceChanged = (sender, name) =>
            {
                if (IsRegisteredChild(propertyName, childViewModel))
                {
                    OnRelevanceChanged(propertyName);
                }
            };

            childViewModel.ErrorsChanged += errorsChanged;
            childViewModel.RelevanceChanged += relevanceChanged;
            _unhookActions.Add(() =>
            {
                childViewModel.ErrorsChanged -= errorsChanged;
                childViewModel.RelevanceChanged -= relevanceChanged;
            });

            return childViewModel;
        }

        /// <summary>
        /// For a child shown by this view model whose errors and relevance belong elsewhere (it is
        /// registered and judged by another owner): nothing of it is counted here.
        /// </summary>
        protected T RegisterChildViewModelButIgnore<T>(T childViewModel, Expression<Func<T>> property) where T : class, IViewModel
        {
            _childViewModels.Remove(StringFrom.Expr(property));
            return childViewModel;
        }

        private bool IsRegisteredChild(string propertyName, IViewModel childViewModel)
        {
            IViewModel registered;
            return _childViewModels.TryGetValue(propertyName, out registered) && ReferenceEquals(registered, childViewModel);
        }

        /// <summary>
        /// The data model that a [Passthrough] property forwards to; null for any other property.
        /// </summary>
        public object GetModelFromPropertyName(string propertyName)
        {
            PassthroughAttribute attribute;
            if (propertyName == null || !_passthroughProperties.TryGetValue(propertyName, out attribute))
            {
                return null;
            }

            ModelBase model;
            return _dataModels.TryGetValue(attribute.DataModelName ?? string.Empty, out model) ? model : null;
        }

        #endregion

        #region Data model events

        private bool IsPassthroughOf(string modelName, string propertyName, out PassthroughAttribute attribute)
        {
            return _passthroughProperties.TryGetValue(propertyName, out attribute)
                   && (attribute.DataModelName ?? string.Empty) == modelName;
        }

        private bool IsCurrentDataModel(string modelName, ModelBase dataModel)
        {
            ModelBase registered;
            return _dataModels.TryGetValue(modelName, out registered) && ReferenceEquals(registered, dataModel);
        }

        private void HandleDataModelPropertyChanged(string modelName, ModelBase dataModel, string propertyName)
        {
            PassthroughAttribute attribute;
            if (propertyName != null && IsCurrentDataModel(modelName, dataModel) && IsPassthroughOf(modelName, propertyName, out attribute))
            {
                OnPropertyChanged(propertyName);
            }
        }

        private void HandleDataModelErrorsChanged(string modelName, ModelBase dataModel, string propertyName)
        {
            PassthroughAttribute attribute;
            if (propertyName != null && IsCurrentDataModel(modelName, dataModel) && IsPassthroughOf(modelName, propertyName, out attribute) && !attribute.SkipErrors)
            {
                OnErrorsChanged(new DataErrorsChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// A "NameVisible" property of this view model follows the relevance of the model's "Name".
        /// </summary>
        private void HandleDataModelRelevanceChanged(string modelName, ModelBase dataModel, string propertyName)
        {
            if (propertyName == null || !IsCurrentDataModel(modelName, dataModel))
            {
                return;
            }

            if (GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance).Any(p => p.Name == propertyName + VisibleSuffix))
            {
                OnPropertyChanged(propertyName + VisibleSuffix);
            }

            PassthroughAttribute attribute;
            if (IsPassthroughOf(modelName, propertyName, out attribute) && !attribute.SkipRelevance)
            {
                OnRelevanceChanged(propertyName);
            }
        }

        #endregion

        #region Errors and relevance

        public virtual IEnumerable GetErrors(string propertyName)
        {
            PassthroughAttribute attribute;
            if (propertyName != null && _passthroughProperties.TryGetValue(propertyName, out attribute) && !attribute.SkipErrors)
            {
                var model = GetModelFromPropertyName(propertyName) as ModelBase;
                if (model != null)
                {
                    return model.GetErrors(propertyName);
                }
            }

            return new string[0];
        }

        /// <summary>
        /// Errors of the passthrough properties, and of the relevant registered children.
        /// </summary>
        public virtual bool HasErrors
        {
            get
            {
                return _passthroughProperties.Where(p => !p.Value.SkipErrors).Any(p => GetErrors(p.Key).Cast<object>().Any())
                       || _childViewModels.Values.Any(child => child != null && child.HasRelevance && child.HasErrors);
            }
        }

        public virtual bool IsRelevant(string propertyName)
        {
            IViewModel child;
            if (propertyName != null && _childViewModels.TryGetValue(propertyName, out child))
            {
                return child == null || child.HasRelevance;
            }

            PassthroughAttribute attribute;
            if (propertyName != null && _passthroughProperties.TryGetValue(propertyName, out attribute) && !attribute.SkipRelevance)
            {
                var model = GetModelFromPropertyName(propertyName) as ModelBase;
                if (model != null)
                {
                    return model.IsRelevant(propertyName);
                }
            }

            return true;
        }

        /// <summary>
        /// Relevant while any passthrough property or registered child is; a view model with
        /// neither is always relevant.
        /// </summary>
        public virtual bool HasRelevance
        {
            get
            {
                var sources = _passthroughProperties
                    .Where(p => !p.Value.SkipRelevance && GetModelFromPropertyName(p.Key) != null)
                    .Select(p => p.Key)
                    .Concat(_childViewModels.Where(c => c.Value != null).Select(c => c.Key))
                    .ToList();

                return sources.Count == 0 || sources.Any(IsRelevant);
            }
        }

        protected void OnErrorsChanged(DataErrorsChangedEventArgs args)
        {
            var handler = ErrorsChanged;
            if (handler != null)
            {
                handler(this, args);
            }

            OnPropertyChanged("HasErrors");
        }

        protected void OnRelevanceChanged(string propertyName)
        {
            var handler = RelevanceChanged;
            if (handler != null)
            {
                handler(this, propertyName);
            }

            OnPropertyChanged("HasRelevance");
        }

        #endregion

        #region Property change

        /// <summary>
        /// Stores the value and raises the change; false, and no change raised, when it is equal to
        /// the value held.
        /// </summary>
        protected bool SetField<T>(ref T field, T value, Expression<Func<T>> selectorExpression)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return false;
            }

            field = value;
            OnPropertyChanged(StringFrom.Expr(selectorExpression));
            return true;
        }

        protected void OnPropertyChanged<T>(Expression<Func<T>> selectorExpression)
        {
            OnPropertyChanged(StringFrom.Expr(selectorExpression));
        }

        /// <summary>
        /// The view model's own handler sees the change before the other listeners.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            var args = new PropertyChangedEventArgs(propertyName);
            HandleLocalPropertyChanged(this, args);

            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        /// <summary>
        /// Called for every change raised by this view model, including those forwarded from its
        /// data models.
        /// </summary>
        protected abstract void HandleLocalPropertyChanged(object sender, PropertyChangedEventArgs args);

        #endregion

        #region Focus and buttons

        public void SetFocus(string propertyName)
        {
            var handler = FocusChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public List<INavigationBarControl> Buttons
        {
            get { return _buttons; }
            set { SetField(ref _buttons, value, () => Buttons); }
        }

        public virtual void InitButtons()
        {
        }

        #endregion

        #region Disposal

        public virtual void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Unhooks the handlers put on the registered data models and children.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed || !disposing)
            {
                return;
            }

            _disposed = true;
            foreach (var unhook in _unhookActions)
            {
                unhook();
            }

            _unhookActions.Clear();
        }

        #endregion
    }
}
