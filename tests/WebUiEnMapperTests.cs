/*
 * xUnit tests for WebUiEnMapper that expect controls and Product properties to be paired by
 * control ID and property name, in both directions. They cover TextBox, HtmlInputText,
 * DropDownList, CheckBox and Label controls; Page and UserControl containers; nullable, numeric,
 * date and bool properties; text that fails to convert; and a null entity or page.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using BRARORIA.Mapping;
using Xunit;

namespace BRARORIA.Mapping.Tests
{
    public class Product
    {
        public string Name { get; set; }
        public int Age { get; set; }
        public decimal? Price { get; set; }
        public DateTime Born { get; set; }
        public string City { get; set; }
        public bool Active { get; set; }
        public string Note { get; set; }
    }

    public class WebUiEnMapperTests
    {
        /// <summary>
        /// Items are added before SelectedValue is set, since the setter rejects a value not in the
        /// list, so selected must be Lima or Rome.
        /// </summary>
        static DropDownList Cities(string selected)
        {
            DropDownList list = new DropDownList { ID = "City" };
            list.Items.Add("Lima");
            list.Items.Add("Rome");
            list.SelectedValue = selected;
            return list;
        }

        [Fact]
        public void UI2EN_CopiesControlsIntoTypedProperties()
        {
            Page page = new Page();
            page.Controls.Add(new TextBox { ID = "Name", Text = "Ana" });
            page.Controls.Add(new HtmlInputText { ID = "Age", Value = "42" });
            page.Controls.Add(new TextBox { ID = "Price", Text = "12.5" });
            page.Controls.Add(Cities("Rome"));
            // Text also reads "Active", but the test expects the bool to come from Checked.
            page.Controls.Add(new CheckBox { ID = "Active", Text = "Active", Checked = true });
            Product product = new Product();
            IMapping mapping = new WebUiEnMapper(product, page);
            mapping.UI2EN();
            Assert.Equal("Ana", product.Name);
            Assert.Equal(42, product.Age);
            Assert.Equal(12.5m, product.Price);
            Assert.Equal("Rome", product.City);
            Assert.True(product.Active);
        }

        [Fact]
        public void EN2UI_ShowsPropertiesInControls()
        {
            Page page = new Page();
            TextBox name = new TextBox { ID = "Name" };
            Label born = new Label { ID = "Born" };
            DropDownList city = Cities("Lima");
            HtmlInputText age = new HtmlInputText { ID = "Age" };
            CheckBox active = new CheckBox { ID = "Active" };
            // The controls are added in a different order from the properties, so the expected
            // results must not depend on control order.
            page.Controls.Add(age);
            page.Controls.Add(active);
            page.Controls.Add(name);
            page.Controls.Add(born);
            page.Controls.Add(city);
            DateTime date = new DateTime(2020, 3, 4, 15, 30, 0);
            new WebUiEnMapper(new Product { Name = "Ana", Age = 42, Born = date, City = "Rome", Active = true }, page).EN2UI();
            Assert.Equal("Ana", name.Text);
            // The expected Label text is the short date only, without the 15:30 time part.
            Assert.Equal(date.ToShortDateString(), born.Text);
            // The list starts on Lima, so this checks that EN2UI changes the selection to Rome.
            Assert.Equal("Rome", city.SelectedValue);
            Assert.Equal("42", age.Value);
            Assert.True(active.Checked);
        }

        [Fact]
        public void UI2EN_SkipsValueThatDoesNotConvert_FromUserControl()
        {
            UserControl form = new UserControl();
            form.Controls.Add(new TextBox { ID = "Name", Text = "Ana" });
            // "abc" cannot become an int, so the test expects Age to stay 7 while Name is still
            // copied.
            form.Controls.Add(new TextBox { ID = "Age", Text = "abc" });
            // A Label is expected not to write back, so Note stays "kept", and City has no control
            // and stays "Oslo".
            form.Controls.Add(new Label { ID = "Note", Text = "shown" });
            Product product = new Product { Age = 7, City = "Oslo", Note = "kept" };
            // Uses the parameterless constructor, setting the entity and container through the
            // properties instead.
            WebUiEnMapper mapper = new WebUiEnMapper { Entitys = product, Pages = form };
            mapper.UI2EN();
            Assert.Equal(7, product.Age);
            Assert.Equal("Ana", product.Name);
            Assert.Equal("Oslo", product.City);
            Assert.Equal("kept", product.Note);
        }

        [Fact]
        public void NullEntityOrPage_DoesNothing()
        {
            Page page = new Page();
            TextBox name = new TextBox { ID = "Name", Text = "Ana" };
            page.Controls.Add(name);
            Product product = new Product { Name = "Bo" };
            // A null entity or a null page is expected to return without throwing and without
            // changing the other side.
            new WebUiEnMapper(null, page).EN2UI();
            new WebUiEnMapper(product, null).UI2EN();
            Assert.Equal("Ana", name.Text);
            Assert.Equal("Bo", product.Name);
        }
    }
}
