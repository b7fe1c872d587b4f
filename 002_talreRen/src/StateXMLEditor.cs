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

            // The XML is edited in MidaRio's state-machine editor, which writes it back to the
            // service when it closes; the edited XML becomes the property's value.
            MidaRio.StateService service = new MidaRio.StateService();
            service.XML = value as string ?? "";
            using (MidaRio.frmStateMachine f = new MidaRio.frmStateMachine(service))
            {
                svc.ShowDialog(f);
            }
            return service.XML;
        }
    }
}
