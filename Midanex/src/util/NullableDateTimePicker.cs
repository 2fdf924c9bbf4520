using System;
using System.Windows.Forms;

namespace Midanex.util
{
    /// <summary>
    /// A DateTimePicker whose Value may be DateTime.MinValue, meaning no date: it then shows blank
    /// and gives MinValue back until a date is picked.
    /// </summary>
    public class NullableDateTimePicker : DateTimePicker
    {
        private bool _isNull;
        private DateTimePickerFormat _format = DateTimePickerFormat.Long;
        private string _customFormat;

        public new DateTime Value
        {
            get { return _isNull ? DateTime.MinValue : base.Value; }
            set
            {
                if (value == DateTime.MinValue)
                {
                    if (!_isNull)
                    {
                        _format = base.Format;
                        _customFormat = base.CustomFormat;
                        _isNull = true;
                        base.CustomFormat = " ";
                        base.Format = DateTimePickerFormat.Custom;
                        // Mono does not repaint the picker after a format change.
                        Invalidate();
                    }
                }
                else
                {
                    SetNotNull();
                    base.Value = value;
                }
            }
        }

        public new DateTimePickerFormat Format
        {
            get { return _isNull ? _format : base.Format; }
            set
            {
                _format = value;
                if (!_isNull) base.Format = value;
            }
        }

        public new string CustomFormat
        {
            get { return _isNull ? _customFormat : base.CustomFormat; }
            set
            {
                _customFormat = value;
                if (!_isNull) base.CustomFormat = value;
            }
        }

        private void SetNotNull()
        {
            if (_isNull)
            {
                _isNull = false;
                base.CustomFormat = _customFormat;
                base.Format = _format;
            }
        }

        // A date picked by the user, even the one the blank picker kept underneath, ends "no date".
        protected override void OnValueChanged(EventArgs eventargs)
        {
            SetNotNull();
            base.OnValueChanged(eventargs);
        }

        protected override void OnCloseUp(EventArgs eventargs)
        {
            SetNotNull();
            base.OnCloseUp(eventargs);
        }
    }
}
