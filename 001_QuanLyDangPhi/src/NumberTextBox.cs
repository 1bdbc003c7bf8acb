/*
 * A WinForms text box that accepts only numbers within a set range and number of decimal places.
 * It refuses disallowed keystrokes with a beep and reports out-of-range text through an optional
 * ErrorProvider. OnKeyPress checks each character against the decimal-point position,
 * MaxDecimalFraction and CanInput's limit on integer digits, which the MinValue and MaxValue
 * setters keep in maxInput. OnTextChanged rechecks the text with CheckNumber on every change. When
 * the text is valid, OnValidating and OnLostFocus assign it back through the Text setter, so
 * FormatNumber rewrites it with separators and fixed decimals. The same default error message is
 * built in the Text setter, OnTextChanged, OnValidating and OnLostFocus, so a change to its
 * wording has to be made in all four.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

namespace QuanLyDangPhi
{
	public class NumberTextBox:TextBox
	{
        /// <summary>
        /// -1 means no limit on fractional digits: FormatNumber then uses the 29 optional '#'
        /// places, and OnKeyPress skips the fraction-length check.
        /// </summary>
        private int _maxDecFrac=-1;
		/// <summary>
		/// Maximum number of digits on the right of the decimal point
		/// </summary>
		[	Category("NumberTextBox Settings"),
			Description("Maximum number of digits on the right of the decimal point"),
		]
		public int MaxDecimalFraction
		{
			get{return _maxDecFrac;}
			set
			{
				// Accepted values are 0 through 29, or -1. Outside design mode with an
				// ErrorIndicator set, any other value only shows an error and the stored value
				// stays as it was; otherwise the setter throws.
				if(value>=0 && value <=29 || value==-1)
				{
                    _maxDecFrac = value;
				}
				else
				{
					if(! DesignMode && ErrorIndicator!=null)
						ErrorIndicator.SetError(this,"Invalid value. Valid value: 0..29, -1");
					else
						throw new ArgumentException("Invalid value. Valid value: 0..29, -1");
				}
			}
		}
        private decimal _minValue = decimal.MinValue;
		/// <summary>
		/// Minimum of the valid value range, included if IncludeLowerBound is true
		/// </summary>
		[	Category("NumberTextBox Settings"),
			Description("Minimum of the valid value range, included if IncludeLowerBound is true"),
		]
		public decimal MinValue
		{
			get{return _minValue;}
			set
			{
				if(value>MaxValue)
				{
					if(! DesignMode && ErrorIndicator!=null)
						ErrorIndicator.SetError(this,"MinValue is greater than MaxValue");
					else
						throw new ArgumentException("MinValue is greater than MaxValue");
				}
                _minValue = value;
				// maxInput becomes the digit count of the larger integer part of the two bounds,
				// ignoring sign and fraction. MinValue -1500.75 and MaxValue 200 give lengths 4
				// and 3, so maxInput is 4. The "#0" format prints at least one digit, so a bound
				// of zero counts as 1.
				maxInput = Math.Max(string.Format("{0:#0}",Math.Abs(Math.Truncate(MinValue))).Length,string.Format("{0:#0}",Math.Abs(Math.Truncate(MaxValue))).Length); 
			}
		}
        private decimal _maxValue = decimal.MaxValue;
		/// <summary>
		/// Maximum of the valid value range, included if IncludeUpperBound is true
		/// </summary>
		[	Category("NumberTextBox Settings"),
			Description("Maximum of the valid value range, included if IncludeUpperBound is true"),
		]
		public decimal MaxValue
		{
			get{return _maxValue;}
			set
			{
				if(value < MinValue)
				{
					if(! DesignMode && ErrorIndicator!=null)
						ErrorIndicator.SetError(this,"MinValue is greater than MaxValue");
					else
						throw new ArgumentException("MaxValue is less than MinValue");
				}
                _maxValue = value;
				// Same recomputation as in MinValue, so maxInput always reflects both current
				// bounds.
				maxInput = Math.Max(string.Format("{0:#0}",Math.Abs(Math.Truncate(MinValue))).Length,string.Format("{0:#0}",Math.Abs(Math.Truncate(MaxValue))).Length); 
			}
		}
        private bool _includeLowerBound = true;
        /// <summary>
        /// Valid value range include MinValue or not
        /// </summary>
		[	
			Category("NumberTextBox Settings"),
			Description("Valid value range include MinValue or not"),
		]
		public bool IncludeLowerBound
		{
			get{return _includeLowerBound;}
			set{_includeLowerBound = value;}
		}
        private bool _includeUpperBound = true;
        /// <summary>
        /// Valid value range include MaxValue or not
        /// </summary>
		[	
			Category("NumberTextBox Settings"),
			Description("Valid value range include MaxValue or not"),
		]
		public bool IncludeUpperBound
		{
			get{return _includeUpperBound;}
			set{_includeUpperBound = value;}
		}
        /// <summary>
        /// Also selects which of the two static format strings the default error message uses for
        /// the bounds.
        /// </summary>
        private bool _showSeparator = true;
        /// <summary>
        /// Show the thousand seperator or not
        /// </summary>
		[	
			Category("NumberTextBox Settings"),
			Description("Show the thousand seperator or not"),
		]
		public bool ShowSeparator
		{
			get{return _showSeparator;}
			set{_showSeparator=value;}
		}
        /// <summary>
        /// When null, the MaxDecimalFraction, MinValue and MaxValue setters throw on bad values,
        /// and no error is shown for bad text, though OnValidating still cancels.
        /// </summary>
        private ErrorProvider _error;
        /// <summary>
        /// ErroProvider instance for showing error
        /// </summary>
		[	
			Category("NumberTextBox Settings"),
			Description("ErroProvider instance for showing error"),
		]
		public ErrorProvider ErrorIndicator
		{
			get{return _error;}
			set{_error=value;}
		}

        private bool _allowEmpty = false;

		/// <summary>
		/// Allow empty or not
		/// </summary>
		[	
			Category("NumberTextBox Settings"),
			Description("Allow empty content"),
		]
		public bool AllowEmpty
		{
			get{return _allowEmpty;}
			set{_allowEmpty=value;}
		}

        /// <summary>
        /// Empty means the default range message is built; a ProvideErrorMsg handler can fill it in
        /// before that happens.
        /// </summary>
        private string _customaryErrorMsg = "";

        /// <summary>
        /// Cutomary error string to show
        /// </summary>
		[	
			Category("NumberTextBox Settings"),
			Description("Customary error message"),
		]
		public string CustomaryErrorString
		{
			get{return _customaryErrorMsg;}
			set{_customaryErrorMsg=value;}
		}

        /// <summary>
        /// Handlers get no message argument. To supply text, they set CustomaryErrorString on the
        /// sender, which is read again right after the event is raised.
        /// </summary>
        public delegate void ProvideErrorMsgDelegate(object sender, EventArgs e);

		/// <summary>
		/// Raised to provide the error message when no customary error string is set
		/// </summary>
		public event ProvideErrorMsgDelegate ProvideErrorMsg;

        /// <summary>
        /// The character that OnKeyPress and CanInput treat as the decimal point; CanInput strips
        /// '.' from the integer part as a group separator. Parsing and formatting still follow the
        /// current culture.
        /// </summary>
        private char decPoint = ',';
        private string M_NTextBoxError = "Nhap gia tri ";
        /// <summary>
        /// Group separators, at least one integer digit and up to 29 optional fractional digits, so
        /// trailing zeros are dropped and a whole number shows no decimal point. Used for -1
        /// precision and for the bounds in error messages.
        /// </summary>
        private static readonly string formatStrHasSep = "#,##0." + new string('#', 29);
        private static readonly string formatStrNoSep = "#0." + new string('#', 29);


        /// <summary>
        /// Text of the control
        /// </summary>
        public override string Text
        {
            get
            {
                if (DesignMode)
                    return base.Text;
                if (base.Text == "")
                    return "";
                else
                {
                    decimal d;
                    // Outside design mode, non-empty text that decimal.TryParse rejects reads back
                    // as "0". Formatted text with group separators still parses, because this
                    // overload accepts thousands separators.
                    return decimal.TryParse(base.Text, out d) ? base.Text : "0";
                }
            }
            set
            {
                // null and "" both clear the box without any check or change to the error.
                if (value == null)
                    base.Text = "";
                else if (value != "")
                {
                    decimal d;

                    // A valid value is stored in formatted form, which raises OnTextChanged and
                    // checks the formatted text again. Invalid text is kept as given, with the
                    // error shown.
                    if (CheckNumber(value, out d))
                    {
                        base.Text = FormatNumber(d);
                        if (DesignMode)
                            return;
                        if (ErrorIndicator != null)
                            ErrorIndicator.SetError(this, "");
                    }
                    else
                    {
                        base.Text = value;
                        if (!DesignMode && ErrorIndicator != null)
                        {
                            // The event runs only when no custom message is set, and the condition
                            // is tested again afterwards because a handler may have set one.
                            if (CustomaryErrorString == "" && ProvideErrorMsg != null)
                                ProvideErrorMsg(this, new EventArgs());

                            if (CustomaryErrorString == "")
                            {
                                // With MinValue 0 and MaxValue 1000, both included, the message is
                                // the prefix followed by "0 <= n <= 1,000", with separators taken
                                // from the current culture.
                                if (ShowSeparator)
                                    ErrorIndicator.SetError(this, M_NTextBoxError + MinValue.ToString(formatStrHasSep) + (IncludeLowerBound ? " <=" : " <") + " n " + (IncludeUpperBound ? "<= " : "< ") + MaxValue.ToString(formatStrHasSep));
                                else
                                    ErrorIndicator.SetError(this, M_NTextBoxError + MinValue.ToString(formatStrNoSep) + (IncludeLowerBound ? " <=" : " <") + " n " + (IncludeUpperBound ? "<= " : "< ") + MaxValue.ToString(formatStrNoSep));
                            }
                            else
                                ErrorIndicator.SetError(this, CustomaryErrorString);
                        }
                    }
                }
                else
                    base.Text = "";
            }
        }

        /// <summary>
        /// Both bounds are inclusive. minValue is an int, so bounds set through either overload
        /// have a whole-number lower limit.
        /// </summary>
        public void SetConstraints(int maxDecFrac, int minValue, decimal maxValue)
		{
			SetConstraints(maxDecFrac,minValue,maxValue,true,true);
		}

		/// <summary>
		/// Set the values and sign of valid value range
		/// </summary>
		/// <param name="maxDecFrac"></param>
		/// <param name="minValue"></param>
		/// <param name="maxValue"></param>
		/// <param name="includeLowerBound"></param>
		/// <param name="includeUpperBound"></param>
		public void SetConstraints(int maxDecFrac, int minValue, decimal maxValue, 
			bool includeLowerBound, bool includeUpperBound)
		{
			// The order matters because each bound is checked against the current other bound, so
			// moving a range of 0..10 to 20..30 sets MaxValue 30 before MinValue 20.
			MaxDecimalFraction=maxDecFrac;
			if (minValue > MaxValue) MaxValue=maxValue;
			MinValue=minValue;
			MaxValue=maxValue;
			IncludeLowerBound=includeLowerBound;
			IncludeUpperBound=includeUpperBound;
		}

        // The digits of the default bounds (decimal.MinValue, decimal.MaxValue), as the MinValue and
        // MaxValue setters compute it; 0 refused every digit typed into a box whose bounds were never set.
        private int maxInput = 29;

		private void Beep()
		{
			// 3000 Hz for 60 ms, played for every refused keystroke.
			Console.Beep(3000,60);
		}
		
		public bool CheckNumber(string txtVal, out decimal value)
		{
			value = 0;
			// Empty text passes only with AllowEmpty, leaving value at 0; otherwise it fails
			// TryParse. Each bound is compared inclusively or strictly according to its Include
			// flag, so MaxValue 100 with IncludeUpperBound false rejects "100".
			return (txtVal=="" && AllowEmpty)?true:(decimal.TryParse(txtVal,out value) && (IncludeLowerBound?value>=MinValue:value>MinValue) && (IncludeUpperBound?value<=MaxValue:value<MaxValue));
		}

		private bool CanInput()
		{
			int start=0;
			// Leading signs and zeros don't count toward the limit. For "-0012,5" start stops at 3
			// and end is 5, so the integer part "12" has 2 digits; "1.234" counts as 4 after the
			// '.' is removed.
			while(start<base.Text.Length && (base.Text[start]=='0' || base.Text[start]=='-' || base.Text[start]=='+'))
                start++;
			int	end= base.Text.IndexOf(decPoint);
			if(end<0) 
				end=base.Text.Length;
            string temp = base.Text.Substring(start, end - start).Replace(".","");
			// A keystroke over a selection replaces text, so it is allowed. A caret after the
			// decimal point types fractional digits, which OnKeyPress limits with
			// MaxDecimalFraction instead.
			return (SelectionLength>0 || temp.Length<maxInput || SelectionStart>end);
		}
		
		public string FormatNumber(decimal value)
		{
			string str;
			if(ShowSeparator)
			{
				// Capacity 35 fits the 6-character prefix plus up to 29 zeros.
				StringBuilder format=new StringBuilder("#,##0.",35);
				if(MaxDecimalFraction>=0)
				{
					// N zeros force exactly N decimal places, rounding as needed: with 2, 1234.5
					// becomes 1,234.50. With 0 the format ends in a bare point, which prints no
					// decimal point.
					for(int i=0;i<MaxDecimalFraction;i++)
						format.Append("0");
					str= value.ToString(format.ToString());
				}
				else
					str= value.ToString(formatStrHasSep);
			}
			else
			{
				StringBuilder format=new StringBuilder("#0.",35);
				if(MaxDecimalFraction>=0)
				{
					for(int i=0;i<MaxDecimalFraction;i++)
						format.Append("0");
					str= value.ToString(format.ToString());
				}
				else
					str=value.ToString(formatStrNoSep);
			}
            return str;
        }
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // pos is -1 when the text has no decimal point.
            int pos = base.Text.IndexOf(decPoint);
            char charKey = e.KeyChar;
            // Backspace and other control characters always pass, so editing keys keep working.
            if (Char.IsControl(charKey))
            {
                base.OnKeyPress(e);
                return;
            }

            if (Char.IsDigit(charKey))
            {   
                if (pos >= 0 && SelectionStart > pos)
                {
                    // Length - pos is the fractional digit count plus one, so a digit is allowed
                    // only while fewer than MaxDecimalFraction digits follow the point. With 2,
                    // "12,5" accepts another digit and "12,50" beeps.
                    if (base.Text.Length - pos <= MaxDecimalFraction || MaxDecimalFraction == -1)
                    {
                        if (CanInput())
                        {
                            base.OnKeyPress(e);
                        }
                        else
                        {
                            e.Handled = true;
                            Beep();
                        }
                    }
                    else
                    {
                        e.Handled = true;
                        Beep();
                    }
                }
                else if (SelectionStart <= pos || pos == -1)
                {
                    if (CanInput())
                    {
                        base.OnKeyPress(e);
                    }
                    else
                    {
                        e.Handled = true;
                        Beep();
                    }
                }
            }
            else if (charKey == decPoint &&
                (pos < 0 && ((base.Text.Length - SelectionStart <= MaxDecimalFraction && MaxDecimalFraction > 0) || MaxDecimalFraction < 0) || SelectionLength == base.Text.Length))
            {
                // Accepted when no point exists yet and the digits after the caret would fit as
                // the fraction (MaxDecimalFraction 2, "12345" with the caret at 3 gives "123,45"),
                // or when the whole text is selected and replaced. An empty box meets the second
                // case, so a leading point is accepted.
                base.OnKeyPress(e);
            }
            else if (charKey == '+' && SelectionStart == 0 && MaxValue > 0 &&
                (base.Text == "" || Char.IsDigit(base.Text[0])))
            {
                // A sign is accepted only at the start, when the range allows that sign and the
                // text does not already begin with one.
                base.OnKeyPress(e);
            }
            else if (charKey == '-' && SelectionStart == 0 && MinValue < 0 &&
                (base.Text == "" || Char.IsDigit(base.Text[0])))
            {
                base.OnKeyPress(e);
            }
            else
            {
                // Everything else is blocked with a beep, including letters and a second decimal
                // point typed outside a full selection.
                e.Handled = true;
                Beep();
                return;
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            // Empty text is not checked here; OnValidating and OnLostFocus check it against
            // AllowEmpty.
            if (base.Text != "")
            {
                decimal d;

                if (CheckNumber(base.Text, out d))
                {
                    if (ErrorIndicator != null)
                        ErrorIndicator.SetError(this, "");
                }
                else
                {
                    if (ErrorIndicator != null)
                    {
                        if (CustomaryErrorString == "" && ProvideErrorMsg != null)
                            ProvideErrorMsg(this, new EventArgs());

                        if (CustomaryErrorString == "")
                        {
                            if (ShowSeparator)
                                ErrorIndicator.SetError(this, M_NTextBoxError + MinValue.ToString(formatStrHasSep) + (IncludeLowerBound ? " <=" : " <") + " n " + (IncludeUpperBound ? "<= " : "< ") + MaxValue.ToString(formatStrHasSep));
                            else
                                ErrorIndicator.SetError(this, M_NTextBoxError + MinValue.ToString(formatStrNoSep) + (IncludeLowerBound ? " <=" : " <") + " n " + (IncludeUpperBound ? "<= " : "< ") + MaxValue.ToString(formatStrNoSep));
                        }
                        else
                            ErrorIndicator.SetError(this, CustomaryErrorString);
                    }
                }
            }

            // Runs for every change, valid or not, so TextChanged subscribers also see invalid
            // text.
            base.OnTextChanged(e);
        }

        protected override void OnValidating(System.ComponentModel.CancelEventArgs e)
        {
            decimal outVal;
            if (CheckNumber(base.Text, out outVal))
            {
                // Assigning back through the Text setter rewrites the accepted text with
                // FormatNumber and clears the error.
                Text = base.Text;
                // The Validating event is raised only for valid text.
                base.OnValidating(e);
            }
            else
            {
                if (ErrorIndicator != null)
                {
                    if (CustomaryErrorString == "" && ProvideErrorMsg != null)
                        ProvideErrorMsg(this, new EventArgs());

                    if (CustomaryErrorString == "")
                    {
                        if (ShowSeparator)
                            ErrorIndicator.SetError(this, M_NTextBoxError + MinValue.ToString(formatStrHasSep) + (IncludeLowerBound ? " <=" : " <") + " n " + (IncludeUpperBound ? "<= " : "< ") + MaxValue.ToString(formatStrHasSep));
                        else
                            ErrorIndicator.SetError(this, M_NTextBoxError + MinValue.ToString(formatStrNoSep) + (IncludeLowerBound ? " <=" : " <") + " n " + (IncludeUpperBound ? "<= " : "< ") + MaxValue.ToString(formatStrNoSep));
                    }
                    else
                        ErrorIndicator.SetError(this, CustomaryErrorString);
                }
                // Cancelling keeps focus in the box until the text passes, whether or not an
                // ErrorIndicator is set.
                e.Cancel = true;
            }

        }

        protected override void OnLostFocus(EventArgs e)
        {
            decimal outVal;

            if (CheckNumber(base.Text, out outVal))
            {
                // Same reformatting as in OnValidating. The LostFocus event is raised only for
                // valid text, and invalid text just gets the error, with nothing cancelled.
                Text = base.Text;
                base.OnLostFocus(e);
            }
            else
            {
                if (ErrorIndicator != null)
                {
                    if (CustomaryErrorString == "" && ProvideErrorMsg != null)
                        ProvideErrorMsg(this, new EventArgs());

                    if (CustomaryErrorString == "")
                    {
                        if (ShowSeparator)
                            ErrorIndicator.SetError(this, M_NTextBoxError + MinValue.ToString(formatStrHasSep) + (IncludeLowerBound ? " <=" : " <") + " n " + (IncludeUpperBound ? "<= " : "< ") + MaxValue.ToString(formatStrHasSep));
                        else
                            ErrorIndicator.SetError(this, M_NTextBoxError + MinValue.ToString(formatStrNoSep) + (IncludeLowerBound ? " <=" : " <") + " n " + (IncludeUpperBound ? "<= " : "< ") + MaxValue.ToString(formatStrNoSep));
                    }
                    else
                        ErrorIndicator.SetError(this, CustomaryErrorString);
                }
            }
        }
	}
}
