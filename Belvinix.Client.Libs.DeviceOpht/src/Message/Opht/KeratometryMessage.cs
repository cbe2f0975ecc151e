using Belvinix.Common.Classes;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Ninject;
using Omu.ValueInjecter;

namespace Belvinix.Client.Libs.DeviceOpht.Message.Opht
{
    /// <summary>
    ///     Keratometry, one value set per eye.
    /// </summary>
    public class KeratometryMessage : DeviceData
    {
        public KeratometryValue OD { get; set; }

        public KeratometryValue OS { get; set; }

        /// <summary>
        ///     Creates the keratometry entity through the entity factory; an eye that was not
        ///     measured gets empty values.
        /// </summary>
        public IOphtKeratometry ToEntity()
        {
            var factory = BelvinixInject.Get<IEntityFactory>();
            var entity = factory.Create<IOphtKeratometry>();
            entity.OD = (IOphtKeratometryValue) factory.Create<IOphtKeratometryValue>().InjectFrom(OD ?? new KeratometryValue());
            entity.OS = (IOphtKeratometryValue) factory.Create<IOphtKeratometryValue>().InjectFrom(OS ?? new KeratometryValue());
            return entity;
        }
    }
}
