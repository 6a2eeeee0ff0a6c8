// Stand-in for the external FormSerialisation library: saves and restores the values of a form's
// controls in an XML file of its own format. Controls are found by Name anywhere in the nested tree.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;

namespace FormSerialisation
{
    public static class FormSerialisor
    {
        public static void Serialise(Control c, string path)
        {
            XElement root = new XElement("FormState");
            foreach (Control control in valueControls(c))
            {
                root.Add(save(control));
            }
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            // Keeps the \r of multi-line text boxes through the round trip.
            settings.NewLineHandling = NewLineHandling.Entitize;
            using (XmlWriter writer = XmlWriter.Create(path, settings))
            {
                new XDocument(root).Save(writer);
            }
        }

        public static void Deserialise(Control c, string path)
        {
            if (!File.Exists(path))
            {
                return;
            }
            XDocument document = XDocument.Load(path, LoadOptions.PreserveWhitespace);
            Dictionary<string, Control> byName = new Dictionary<string, Control>();
            foreach (Control control in valueControls(c))
            {
                if (!byName.ContainsKey(control.Name))
                {
                    byName.Add(control.Name, control);
                }
            }
            foreach (XElement element in document.Root.Elements())
            {
                string name = (string)element.Attribute("Name");
                Control control;
                if (name != null && byName.TryGetValue(name, out control)
                    && kind(control) == element.Name.LocalName)
                {
                    restore(control, element);
                }
            }
        }

        // Named controls holding a user-set value; containers are searched, value controls are not
        // (a NumericUpDown or ComboBox has inner controls of its own).
        private static IEnumerable<Control> valueControls(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                if (kind(child) == null)
                {
                    foreach (Control inner in valueControls(child))
                    {
                        yield return inner;
                    }
                }
                else if (!string.IsNullOrEmpty(child.Name))
                {
                    yield return child;
                }
            }
        }

        private static string kind(Control control)
        {
            if (control is TextBoxBase)
            {
                return "TextBox";
            }
            if (control is CheckBox)
            {
                return "CheckBox";
            }
            if (control is RadioButton)
            {
                return "RadioButton";
            }
            if (control is NumericUpDown)
            {
                return "NumericUpDown";
            }
            if (control is ListBox)
            {
                return "ListBox";
            }
            if (control is ComboBox)
            {
                return "ComboBox";
            }
            return null;
        }

        private static XElement save(Control control)
        {
            XElement element = new XElement(kind(control), new XAttribute("Name", control.Name));
            if (control is TextBoxBase)
            {
                element.Value = control.Text;
            }
            else if (control is CheckBox)
            {
                element.Value = XmlConvert.ToString(((CheckBox)control).Checked);
            }
            else if (control is RadioButton)
            {
                element.Value = XmlConvert.ToString(((RadioButton)control).Checked);
            }
            else if (control is NumericUpDown)
            {
                element.Value = XmlConvert.ToString(((NumericUpDown)control).Value);
            }
            else if (control is ListBox)
            {
                foreach (int index in ((ListBox)control).SelectedIndices)
                {
                    element.Add(new XElement("Selected", XmlConvert.ToString(index)));
                }
            }
            else
            {
                ComboBox combo = (ComboBox)control;
                element.Add(new XAttribute("SelectedIndex", XmlConvert.ToString(combo.SelectedIndex)));
                element.Value = combo.Text;
            }
            return element;
        }

        private static void restore(Control control, XElement element)
        {
            if (control is TextBoxBase)
            {
                control.Text = element.Value;
            }
            else if (control is CheckBox)
            {
                ((CheckBox)control).Checked = XmlConvert.ToBoolean(element.Value);
            }
            else if (control is RadioButton)
            {
                ((RadioButton)control).Checked = XmlConvert.ToBoolean(element.Value);
            }
            else if (control is NumericUpDown)
            {
                NumericUpDown number = (NumericUpDown)control;
                decimal value = XmlConvert.ToDecimal(element.Value);
                number.Value = Math.Max(number.Minimum, Math.Min(number.Maximum, value));
            }
            else if (control is ListBox)
            {
                ListBox list = (ListBox)control;
                if (list.SelectionMode == SelectionMode.None)
                {
                    return;
                }
                list.ClearSelected();
                foreach (XElement selected in element.Elements("Selected"))
                {
                    int index = XmlConvert.ToInt32(selected.Value);
                    if (index >= 0 && index < list.Items.Count)
                    {
                        list.SetSelected(index, true);
                    }
                }
            }
            else
            {
                ComboBox combo = (ComboBox)control;
                int index = XmlConvert.ToInt32((string)element.Attribute("SelectedIndex") ?? "-1");
                if (index >= -1 && index < combo.Items.Count)
                {
                    combo.SelectedIndex = index;
                }
                if (combo.DropDownStyle != ComboBoxStyle.DropDownList)
                {
                    combo.Text = element.Value;
                }
            }
        }
    }
}
