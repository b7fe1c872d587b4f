using System;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.Drawing.Design;

namespace talreRen
{
    /// <summary>
    /// Modal property-grid editor for StateMachineXml.
    /// </summary>
    class StateXmlEditor : UITypeEditor
    {

        public override UITypeEditorEditStyle GetEditStyle(
             ITypeDescriptorContext context)
        {
            // A modal style makes the property grid show an ellipsis button that calls EditValue.
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(
            ITypeDescriptorContext context,
            IServiceProvider provider, object value)
        {
            IWindowsFormsEditorService svc = provider.GetService(
                typeof(IWindowsFormsEditorService)) as
                IWindowsFormsEditorService;

            // Returning null sets the property to null whatever the user did.
            return null;
        }
    }
}
