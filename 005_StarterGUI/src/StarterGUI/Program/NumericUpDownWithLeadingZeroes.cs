/*
 * NumericUpDown that shows its value padded to at least two digits, e.g. 7 as "07".
 */
using System;
using System.Windows.Forms;

namespace StarterGUI.Program
  {
  // http://stackoverflow.com/questions/17811917/add-a-leading-zero-on-winforms-numericupdown
  public class NumericUpDownWithLeadingZeroes : NumericUpDown
    {
    protected override void ValidateEditText()
      {
      if (this.UserEdit) { base.ValidateEditText(); }
      }

    protected override void UpdateEditText()
      {
      // Convert.ToInt32 rounds a fractional Value, so 3.6 shows as "04".
      this.Text = Convert.ToInt32(this.Value).ToString("00");
      }
    }
  }
