/*
 * Holds one stock reminder's settings as bindable values and raises change notifications for data
 * binding. The values are an integer ID and six strings: StockTitle, StockCode, PriceUpTo,
 * PriceDownTo, RiZhangTo and RiDieTo. They also include a reference to a
 * StockRemind_Stock_TableItem. The thresholds are kept as text, and nothing here parses or
 * validates them. Each setter skips a value equal to the current one; otherwise it stores the
 * value and calls NotifyAllPropertyChanged, which raises events for all eight property names.
 * Subscribers are held in one delegate field through the explicit event accessors.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace GalroZa
{
    public class StockRemindItem : INotifyPropertyChanged
    {

        int _id;
        string _stockTitle;
        string _stockCode;
        /// <summary>
        /// The four threshold fields store whatever string they are given, including null or empty
        /// text, with no check that it holds a number.
        /// </summary>
        string _priceUpTo;
        string _priceDownTo;
        string _riZhangTo;
        string _riDieTo;
        /// <summary>
        /// Reference to a StockRemind_Stock_TableItem; it takes part in change notification like
        /// the text fields.
        /// </summary>
        StockRemind_Stock_TableItem _stockRemindStockTableItem;
        /// <summary>
        /// Combined PropertyChanged delegate; it is null until the first listener subscribes.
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
                // Assigning the current ID again is a no-op and raises no events.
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
        public string PriceUpTo {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _priceUpTo;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // String inequality is by content: writing "12.5" over "12.5" raises nothing, but
                // writing "12.50" over "12.5" counts as a change and re-announces all eight
                // properties.
                if (value != _priceUpTo)
                {
                    _priceUpTo = value;
                    NotifyAllPropertyChanged();
                }
            }
        }
        public string PriceDownTo {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _priceDownTo;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (value != _priceDownTo)
                {
                    _priceDownTo = value;
                    NotifyAllPropertyChanged();
                }
            }
        }
        public string RiZhangTo {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _riZhangTo;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (value != _riZhangTo)
                {
                    _riZhangTo = value;
                    NotifyAllPropertyChanged();
                }
            }
        }
        public string RiDieTo {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _riDieTo;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (value != _riDieTo)
                {
                    _riDieTo = value;
                    NotifyAllPropertyChanged();
                }
            }
        }
        public StockRemind_Stock_TableItem StockRemind_Stock_TableItem {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _stockRemindStockTableItem;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Uses the != operator of StockRemind_Stock_TableItem, which is reference identity
                // unless that type defines its own; assigning null over null raises nothing.
                if (value != _stockRemindStockTableItem)
                {
                    _stockRemindStockTableItem = value;
                    NotifyAllPropertyChanged();
                }
            }
        }
        public event PropertyChangedEventHandler PropertyChanged {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                // Delegate.Combine appends the handler; a null value leaves the list as it was.
                _propertyChanged = (PropertyChangedEventHandler)Delegate.Combine(_propertyChanged, value);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                // Delegate.Remove drops the last matching occurrence; removing the only handler
                // returns the field to null.
                _propertyChanged = (PropertyChangedEventHandler)Delegate.Remove(_propertyChanged, value);
            }
        }
        /// <summary>
        /// Raises PropertyChanged eight times, in declaration order from ID through
        /// StockRemind_Stock_TableItem, so any single change makes bindings re-read every property.
        /// The delegate is read again before each raise, so a handler removed during the sequence
        /// misses the remaining names.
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
            PropertyChangedEventHandler priceUpToHandler = this._propertyChanged;
            if (priceUpToHandler != null)
                priceUpToHandler(this, new PropertyChangedEventArgs("PriceUpTo"));
            PropertyChangedEventHandler priceDownToHandler = this._propertyChanged;
            if (priceDownToHandler != null)
                priceDownToHandler(this, new PropertyChangedEventArgs("PriceDownTo"));
            PropertyChangedEventHandler riZhangToHandler = this._propertyChanged;
            if (riZhangToHandler != null)
                riZhangToHandler(this, new PropertyChangedEventArgs("RiZhangTo"));
            PropertyChangedEventHandler riDieToHandler = this._propertyChanged;
            if (riDieToHandler != null)
                riDieToHandler(this, new PropertyChangedEventArgs("RiDieTo"));
            PropertyChangedEventHandler tableItemHandler = this._propertyChanged;
            if (tableItemHandler != null)
                tableItemHandler(this, new PropertyChangedEventArgs("StockRemind_Stock_TableItem"));
        }
        /// <summary>
        /// All fields keep their defaults: ID is 0, and the strings and the table item reference
        /// are null. No events are raised because the setters are not used.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StockRemindItem()
        {
        }
    }
}
