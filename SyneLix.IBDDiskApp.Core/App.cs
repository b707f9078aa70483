/*
 * At startup, registers each creatable type named "...Service" as a lazy singleton under its
 * interfaces.
 */
using MvvmCross.Platform.IoC;
using MvvmCross.Core.ViewModels;

namespace SyneLix.IBDDiskApp.Core
{
	public class App : MvxApplication
	{
        public override void Initialize()
        {
            this.CreatableTypes().EndingWith("Service").AsInterfaces().RegisterAsLazySingleton();
        }
	}
}
