/*
 * Copies values between an entity object and the controls of an ASP.NET Page or UserControl,
 * pairing each key of the entity's reflected property map with the control that has that ID. UI2EN
 * reads each matching control and writes the entity property, while EN2UI reads each property and
 * fills the control. Both require Entitys and Pages to be set, through the constructor or the
 * properties, and do nothing otherwise. GetControl handles the lookup, and GetValue and SetValue
 * convert between property values and a fixed set of control types.
 */
using System;
using System.Collections.Generic;
using BRARORIA.Common;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace BRARORIA.Mapping
{
    public class WebUiEnMapper:IMapping
    {
        private object _Entitys = null;
        private object _Pages = null;
        public WebUiEnMapper(object entity,object page)
        {
            Entitys = entity;
            Pages = page;
        }
        public WebUiEnMapper()
        { }
        public void UI2EN()
        {
            // With either target unset the call returns without touching anything.
            if (_Entitys == null || _Pages == null) return;
            // Each key serves both as the property name and as the control ID.
            SortedDictionary<string, object> PropertyInfos = BRARORIA.Common.Reflection.ReaderAutoMapper(Entitys);
            foreach (var item in PropertyInfos)
            {
              
                try
                {
                    string strPropertyName = item.Key;
                    // Null when Pages is neither a Page nor a UserControl, or when no control has
                    // that ID; GetValue then returns null.
                    System.Web.UI.Control control = GetControl(strPropertyName) as System.Web.UI.Control;
                    string value = GetValue(control);
                    // A null result leaves the property unchanged, for example for a missing
                    // control or a Label, but an empty TextBox still writes "".
                    if (value != null)
                        BRARORIA.Common.Globals.SetPropertyValue(Entitys, strPropertyName, value);
                }
                catch (Exception)
                { }
            }
        }
        public void EN2UI()
        {
            if (_Entitys == null || _Pages == null) return;
            SortedDictionary<string, object> PropertyInfos = BRARORIA.Common.Reflection.ReaderAutoMapper(Entitys);
            foreach (var item in PropertyInfos)
            {
                string strPropertyName = item.Key;
                Control control = new Control();
                try
                {
                    control = GetControl(strPropertyName) as Control;
                }
                catch { }
                // Properties with no matching control are skipped.
                if (control != null)
                    try
                    {
                        // SetValue also returns on a null property value, so the control keeps its
                        // current content.
                        SetValue(control, BRARORIA.Common.Globals.GetPropertyValue(Entitys, strPropertyName));
                    }
                    catch { }
            }
        }

        private void SetValue(object c, object pvalues)
        {
            if (c == null||pvalues==null) return;
            string value = string.Empty;
            // Dates lose their time part, so 14:30 on a given day shows only the date in the
            // current culture's short format.
            if (pvalues is DateTime)
            {
                value = ((DateTime)pvalues).ToShortDateString();
            }
            else
            {
                value = pvalues.ToString();
            }
           
            // The checks are separate ifs rather than else-if, so each branch is tested on its
            // own.
            if (c is TextBox)
            {
                TextBox textBox = c as TextBox;
                textBox.Text = value;
            }
            if (c is DropDownList)
            {
                DropDownList dropDownList = c as DropDownList;
                try
                {
                    // Setting a value that is not among the list items throws, and the current
                    // selection is kept.
                    dropDownList.SelectedValue = value;
                }
                catch (Exception) { }
            }
            if (c is Label)
            {
                Label label = c as Label;
                label.Text = value;
            }
            if (c is HtmlInputText)
            {
                HtmlInputText txt = c as HtmlInputText;
                txt.Value = value;
            }
            if (c is CheckBox)
            {
                CheckBox checkBox = c as CheckBox;
                // Converts the raw value rather than the string, so "True" works, while "yes"
                // throws and EN2UI skips that property.
                checkBox.Checked = Convert.ToBoolean(pvalues);
            }
        }
        /// <summary>
        /// Labels are not read, so UI2EN never copies a Label's text back into the entity.
        /// </summary>
        private string GetValue(object c)
        {
            if (c == null) return null;
            if (c is TextBox)
            {
                TextBox textBox = c as TextBox;
                if (textBox != null)
                {
                    return textBox.Text;
                }
            }
            if (c is DropDownList)
            {
                DropDownList dropDownList = c as DropDownList;
                if (dropDownList != null)
                {
                    return dropDownList.SelectedValue;
                }
            }
            if (c is HtmlInputText)
            {
                HtmlInputText txt = c as HtmlInputText;
                if (txt != null)
                {
                    return txt.Value;
                }
            }
            if (c is CheckBox)
            {
                CheckBox checkBox = c as CheckBox;
                if (checkBox != null)
                {
                    // Yields "True" or "False", which SetPropertyValue receives as a string.
                    return checkBox.Checked.ToString();
                }
            }
            return null;
        }
        /// <summary>
        /// FindControl looks only inside the naming container of the page or user control, so a
        /// control nested in another naming container is not found by its plain ID.
        /// </summary>
        private object GetControl(string ctrlid)
        {
            Object ctrl = null;
            if (Pages is Page)
            {
                ctrl = (Pages as System.Web.UI.Page).FindControl(ctrlid);
                
            }
            if (Pages is UserControl)
            {
                ctrl = (Pages as System.Web.UI.UserControl).FindControl(ctrlid);
            }
            return ctrl;
        }

        public object Entitys
        {
            get
            {
                return _Entitys;
            }
            set
            {
                _Entitys = value;
            }
        }
        public object Pages
        {
            get
            {
                return _Pages;
            }
            set
            {
                _Pages = value;
            }
        }
    }
}
