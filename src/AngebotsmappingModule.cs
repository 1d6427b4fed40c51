/*
 * Registers this module's UI types with the container: Configure delegates to the static
 * Initialize, which registers the list controller under its own type and the dialog controller
 * behind its interface.
 */
using CYLATRO.Infrastructure.Ioc;
using CYLATRO.Infrastructure.Modularity;
using CYLATRO.Wawi.Amazon.Angebotsmapping.Contracts.UI;
using CYLATRO.Wawi.Amazon.Angebotsmapping.UI;

namespace CYLATRO.Wawi.Amazon.Angebotsmapping;
public class AngebotsmappingModule : ModuleBase
{
    public override void Configure(ITypeRegistrar typeRegistrar)
    {
        Initialize(typeRegistrar);
    }

    public static void Initialize(ITypeRegistrar typeRegistrar)
    {
        typeRegistrar.RegisterType<AngebotsmappingController>();
        typeRegistrar.RegisterType<IAngebotsmappingDialogController, AngebotsmappingDialogController>();
    }
}
