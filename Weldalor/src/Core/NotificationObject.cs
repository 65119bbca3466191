/*
 * Base for business objects bound to a UI. NotifyPropertyChanged raises PropertyChanged. A list of
 * error messages per property, filled by SetError and emptied by ClearError or ClearAllErrors,
 * backs INotifyDataErrorInfo. Every real change to the error list raises ErrorsChanged for that
 * property. Subclasses supply Validate, Clone (which returns T) and AcceptChanges.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Weldalor.Core
{
    /// <summary>
    /// 业务对象的基类：属性变更通知，以及界面读取的验证错误。
    /// </summary>
    public abstract class NotificationObject<T> : INotifyPropertyChanged, INotifyDataErrorInfo
    {
        #region "成员变量"

        /// <summary>
        /// A key is present only while it has at least one message. Entries are created in SetError
        /// and removed whole, and HasErrors relies on that.
        /// </summary>
        private readonly Dictionary<string, List<string>> _errors = new Dictionary<string, List<string>>();

        #endregion

        #region "事件"

        public event PropertyChangedEventHandler PropertyChanged;

        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        #endregion

        #region "验证错误"

        public bool HasErrors
        {
            get { return _errors.Count > 0; }
        }

        public IEnumerable GetErrors(string propertyName)
        {
            List<string> errors;
            // A null name maps to the empty-string key, which holds object-level errors, since a
            // Dictionary key cannot be null. An unknown name gives a fresh empty list.
            return _errors.TryGetValue(propertyName ?? string.Empty, out errors) ? errors : new List<string>();
        }

        protected void SetError(string propertyName, string error)
        {
            List<string> errors;
            // propertyName must not be null here, because the Dictionary lookup throws
            // ArgumentNullException. Use string.Empty for object-level errors.
            if (!_errors.TryGetValue(propertyName, out errors))
            {
                _errors[propertyName] = errors = new List<string>();
            }
            // Messages are not de-duplicated, so the same error set twice is listed twice.
            errors.Add(error);
            InvokeErrorsChanged(propertyName);
        }

        protected void ClearError(string propertyName)
        {
            // ErrorsChanged is raised only when the property actually had errors.
            if (_errors.Remove(propertyName))
            {
                InvokeErrorsChanged(propertyName);
            }
        }

        protected void ClearAllErrors()
        {
            // The keys are copied first, because ClearError removes entries from the dictionary
            // being enumerated.
            foreach (var propertyName in _errors.Keys.ToList())
            {
                ClearError(propertyName);
            }
        }

        private void InvokeErrorsChanged(string propertyName)
        {
            var handler = ErrorsChanged;
            if (handler != null)
            {
                handler(this, new DataErrorsChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region "方法"

        protected void NotifyPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// 创建本对象的一个新的备份。
        /// </summary>
        public abstract T Clone();

        /// <summary>
        /// 验证，错误经 GetErrors 读取。
        /// </summary>
        public abstract bool Validate();

        /// <summary>
        /// 接受保存。
        /// </summary>
        public abstract void AcceptChanges();

        #endregion
    }
}
