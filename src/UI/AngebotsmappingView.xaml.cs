/*
 * Code-behind for the mapping view; it only loads the XAML component tree.
 */
using System.Windows.Controls;
using CYLATRO.Wawi.Contracts.Mvcvm.View;

namespace CYLATRO.Wawi.Amazon.Angebotsmapping.UI;
public partial class AngebotsmappingView : UserControl, IViewFor<AngebotsmappingViewModel>
{
    public AngebotsmappingView()
    {
        InitializeComponent();
    }
}
