/*
 * Exposes two observable lists as a binding source: current reminders (StockRemindItem) and
 * reminder history (StockRemindHisItem). Replacing either list through its property raises
 * PropertyChanged for both list names. Adding or removing items inside a list is reported by
 * ObservableCollection itself and raises nothing here. The backing fields are public, so code that
 * assigns them directly bypasses the notification.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;

namespace GalroZa
{
    public class StockRemindManagerWindowContextData : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Starts null, and nothing here creates a list, so a binding sees null until a collection
        /// is assigned.
        /// </summary>
        public ObservableCollection<StockRemindItem> _StockRemindItemList;

        public ObservableCollection<StockRemindHisItem> _StockRemindHisItemList;

        private System.ComponentModel.PropertyChangedEventHandler _propertyChanged;
        public ObservableCollection<StockRemindItem> StockRemindItemList {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _StockRemindItemList;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // ObservableCollection defines no equality operator, so this is a reference test.
                // Assigning the same instance again raises nothing, even if its contents have
                // changed.
                if (value != _StockRemindItemList)
                {
                    _StockRemindItemList = value;
                    NotifyAllPropertyChanged();
                }
            }
        }
        public ObservableCollection<StockRemindHisItem> StockRemindHisItemList {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _StockRemindHisItemList;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (value != _StockRemindHisItemList)
                {
                    _StockRemindHisItemList = value;
                    NotifyAllPropertyChanged();
                }
            }
        }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                _propertyChanged = (System.ComponentModel.PropertyChangedEventHandler)Delegate.Combine(_propertyChanged, value);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                _propertyChanged = (System.ComponentModel.PropertyChangedEventHandler)Delegate.Remove(_propertyChanged, value);
            }
        }
        /// <summary>
        /// Raises StockRemindItemList and then StockRemindHisItemList, each time against the
        /// delegate read at that moment. A single list assignment therefore refreshes bindings to
        /// both lists.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void NotifyAllPropertyChanged()
        {
            System.ComponentModel.PropertyChangedEventHandler itemListHandler = this._propertyChanged;
            if (itemListHandler != null)
                itemListHandler(this, new System.ComponentModel.PropertyChangedEventArgs("StockRemindItemList"));
            System.ComponentModel.PropertyChangedEventHandler hisItemListHandler = this._propertyChanged;
            if (hisItemListHandler != null)
                hisItemListHandler(this, new System.ComponentModel.PropertyChangedEventArgs("StockRemindHisItemList"));
        }
        /// <summary>
        /// Both lists stay null until assigned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StockRemindManagerWindowContextData()
        {
        }
    }
}
