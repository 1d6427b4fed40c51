// Stand-in for the host's container and module contracts: registrations go to Microsoft.Extensions.DependencyInjection.
using Microsoft.Extensions.DependencyInjection;

namespace CYLATRO.Infrastructure.Ioc
{
    public interface ITypeRegistrar
    {
        void RegisterType<T>() where T : class;
        void RegisterType<TFrom, TTo>() where TFrom : class where TTo : class, TFrom;
    }

    /// <summary>
    /// Registers every type as transient in the given service collection.
    /// </summary>
    public class ServiceCollectionTypeRegistrar(IServiceCollection services) : ITypeRegistrar
    {
        public void RegisterType<T>() where T : class => services.AddTransient<T>();

        public void RegisterType<TFrom, TTo>() where TFrom : class where TTo : class, TFrom => services.AddTransient<TFrom, TTo>();
    }
}

namespace CYLATRO.Infrastructure.Modularity
{
    using CYLATRO.Infrastructure.Ioc;

    public abstract class ModuleBase
    {
        public abstract void Configure(ITypeRegistrar typeRegistrar);
    }
}
