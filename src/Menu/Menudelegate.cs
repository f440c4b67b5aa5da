/*
 * Callbacks for selecting an item from the career or union menu, and for the tournament rebuy or
 * add-on menu.
 */
namespace Garmerel.Views.Menu
{
    public delegate void CareerMenuDelegate(string CareerMenuName);

    public delegate void UnionMenuDelegate(string UnionMenuName);
       
    public delegate void MTTRebuyDelegate(string Menuname, string Value);
    public delegate void MTTAddonDelegate(string Menuname);
}
