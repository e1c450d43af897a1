/*
 * Fills a small Web Forms page from command-line arguments and copies its control values into a
 * Person with UI2EN, then prints the entity. It then points the same mapper at a fresh, empty page
 * and copies the entity back with EN2UI. Form builds each page and returns its controls through
 * out parameters, so Main can set and read them directly.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using BRARORIA.Mapping;

namespace Example
{
    public class Person
    {
        public string Name { get; set; }
        public int Age { get; set; }
        public string City { get; set; }
    }

    public static class Program
    {
        static Page Form(out TextBox name, out TextBox age, out DropDownList city)
        {
            Page page = new Page();
            page.Controls.Add(name = new TextBox { ID = "Name" });
            page.Controls.Add(age = new TextBox { ID = "Age" });
            page.Controls.Add(city = new DropDownList { ID = "City" });
            city.Items.Add("Lima");
            city.Items.Add("Oslo");
            city.Items.Add("Rome");
            return page;
        }

        public static void Main(string[] args)
        {
            TextBox name, age;
            DropDownList city;
            Page typed = Form(out name, out age, out city);
            // Three arguments are required; with fewer, the args indexing throws.
            name.Text = args[0];
            age.Text = args[1];
            // The value must be Lima, Oslo or Rome, because DropDownList rejects a SelectedValue
            // that is not among its items.
            city.SelectedValue = args[2];
            Person person = new Person();
            IMapping mapping = new WebUiEnMapper(person, typed);
            mapping.UI2EN();
            Console.WriteLine("Entity: Name={0} Age={1} City={2}", person.Name, person.Age, person.City);

            // The out variables now refer to the new page's controls, so the line printed next
            // shows only what EN2UI wrote.
            mapping.Pages = Form(out name, out age, out city);
            mapping.EN2UI();
            Console.WriteLine("Page:   Name={0} Age={1} City={2}", name.Text, age.Text, city.SelectedValue);
        }
    }
}
