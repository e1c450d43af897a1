/*
 * Declares the two copy directions between the objects held in Entitys and Pages.
 */
namespace BRARORIA.Mapping
{
    public interface IMapping
    {
        void UI2EN();
        void EN2UI();
        object Entitys { get; set; }
        object Pages { get; set; }
    }
}
