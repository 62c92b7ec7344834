/*
 * Gives the menu a designer whose smart-tag panel holds one action list. The list reads the menu's
 * MacItems through its property descriptor, so the panel works on the live collection.
 */
using DSkin.Common;
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using BelvoTia.IControl.MacButton;
namespace BelvoTia.IControl.MacButton
{
    public class BelvoTiaMacMenuDesigner : ControlDesigner
    {
        DesignerActionListCollection actionLists;

        public override DesignerActionListCollection ActionLists
        {
            get
            {
                // The list collection is built on the first request and reused after that.
                if (actionLists == null)
                {
                    actionLists = new DesignerActionListCollection();
                    actionLists.Add(new BelvoTiaMacMenuDesignerActionList(Component));
                }
                return actionLists;
            }
        }
    }

    internal class BelvoTiaMacMenuDesignerActionList : DesignerActionList
    {

        public BelvoTiaMacMenuDesignerActionList(System.ComponentModel.IComponent c) : base(c)
        {
        }
        public Collection<BelvoTiaMacMenuItem> MacItems
        {
            get
            {
                return (Collection<BelvoTiaMacMenuItem>)GetPropertyByName("MacItems").GetValue(Component);
            }
        }



        PropertyDescriptor GetPropertyByName(string propName)
        {
            PropertyDescriptor prop = TypeDescriptor.GetProperties(Component)[propName];
            if (prop == null)
            {
                // If the property is missing, an ArgumentException is thrown with the property
                // name as the parameter name.
                throw new ArgumentException("property not found!", propName);
            }
            return prop;
        }
    }
}
