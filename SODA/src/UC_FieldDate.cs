using System;
using System.Windows.Forms;

namespace SODA
{
    /// <summary>Date field of a data record; its value is the short date text.</summary>
    public class UC_FieldDate : UC_Field
    {
        public DateTimePicker dateTimePicker1;

        public UC_FieldDate()
        {
            dateTimePicker1 = new DateTimePicker();
            dateTimePicker1.Location = new System.Drawing.Point(137, 0);
            dateTimePicker1.Width = 200;
            dateTimePicker1.Format = DateTimePickerFormat.Short;
            Controls.Add(dateTimePicker1);
            Name = "UserControlFieldDate";
        }

        public void SetDate(DateTime Date)
        {
            if (Date >= dateTimePicker1.MinDate && Date <= dateTimePicker1.MaxDate) dateTimePicker1.Value = Date;
        }

        public DateTime GetDate()
        {
            return dateTimePicker1.Value;
        }

        public override string GetValue()
        {
            return dateTimePicker1.Value.ToShortDateString();
        }

        /// <summary>A readable date sets the picker; other text leaves it.</summary>
        public override void SetTextBox(string Text)
        {
            DateTime d;
            if (DateTime.TryParse(Text, out d)) SetDate(d);
        }
    }
}
