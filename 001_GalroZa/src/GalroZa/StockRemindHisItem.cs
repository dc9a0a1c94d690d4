/*
 * Holds one reminder history record and raises change notifications for data binding. The record
 * has an integer ID and four strings: StockTitle, StockCode, RemindAt and RemindDes. Each setter
 * ignores a value equal to the current one. Otherwise it stores the value and calls
 * NotifyAllPropertyChanged, which announces all five property names rather than only the one that
 * changed. Listeners register through the explicit PropertyChanged accessors, which keep one
 * combined delegate in _propertyChanged.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace GalroZa
{
    public class StockRemindHisItem : INotifyPropertyChanged
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StockRemindHisItem()
        {
        }

        private int _id;
        private string _stockTitle;
        private string _stockCode;
        private string _remindAt;
        private string _remindDes;
        /// <summary>
        /// Backing multicast delegate for PropertyChanged; it is null while no listener is
        /// attached, which is why each raise checks it first.
        /// </summary>
        private PropertyChangedEventHandler _propertyChanged;
        public int ID {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _id;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Equality guard: assigning the current ID again raises nothing.
                if (value != _id)
                {
                    _id = value;
                    NotifyAllPropertyChanged();
                }
            }
        }
        public string StockTitle {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _stockTitle;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // String != compares contents, so a different instance with the same text is a
                // no-op, while null and empty text count as different.
                if (value != _stockTitle)
                {
                    _stockTitle = value;
                    NotifyAllPropertyChanged();
                }
            }
        }
        public string StockCode {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _stockCode;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (value != _stockCode)
                {
                    _stockCode = value;
                    NotifyAllPropertyChanged();
                }
            }
        }
        public string RemindAt {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _remindAt;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (value != _remindAt)
                {
                    _remindAt = value;
                    NotifyAllPropertyChanged();
                }
            }
        }
        public string RemindDes {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _remindDes;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (value != _remindDes)
                {
                    _remindDes = value;
                    NotifyAllPropertyChanged();
                }
            }
        }
        public event PropertyChangedEventHandler PropertyChanged {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                // Delegate.Combine appends the handler to the invocation list; combining with a
                // null value leaves the list unchanged.
                _propertyChanged = (PropertyChangedEventHandler)Delegate.Combine(_propertyChanged, value);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                // Delegate.Remove drops the last matching occurrence of the handler; removing the
                // only handler sets the field back to null.
                _propertyChanged = (PropertyChangedEventHandler)Delegate.Remove(_propertyChanged, value);
            }
        }
        /// <summary>
        /// Raises PropertyChanged once per property in this order: ID, StockTitle, StockCode,
        /// RemindAt, RemindDes. Changing only RemindAt therefore makes every bound view re-read all
        /// five values. The field is read again before each raise, so a handler that unsubscribes
        /// during one raise is not called for the later names.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void NotifyAllPropertyChanged()
        {
            PropertyChangedEventHandler idHandler = this._propertyChanged;
            if (idHandler != null)
                idHandler(this, new PropertyChangedEventArgs("ID"));
            PropertyChangedEventHandler stockTitleHandler = this._propertyChanged;
            if (stockTitleHandler != null)
                stockTitleHandler(this, new PropertyChangedEventArgs("StockTitle"));
            PropertyChangedEventHandler stockCodeHandler = this._propertyChanged;
            if (stockCodeHandler != null)
                stockCodeHandler(this, new PropertyChangedEventArgs("StockCode"));
            PropertyChangedEventHandler remindAtHandler = this._propertyChanged;
            if (remindAtHandler != null)
                remindAtHandler(this, new PropertyChangedEventArgs("RemindAt"));
            PropertyChangedEventHandler remindDesHandler = this._propertyChanged;
            if (remindDesHandler != null)
                remindDesHandler(this, new PropertyChangedEventArgs("RemindDes"));
        }
    }
}
