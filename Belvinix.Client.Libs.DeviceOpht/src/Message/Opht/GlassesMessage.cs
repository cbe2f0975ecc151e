using Belvinix.Common.Classes;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Ninject;
using Omu.ValueInjecter;

namespace Belvinix.Client.Libs.DeviceOpht.Message.Opht
{
    /// <summary>
    ///     Glasses measured by a lens meter, one value set per eye.
    /// </summary>
    public class GlassesMessage : DeviceData
    {
        public GlassesValue OD { get; set; }

        public GlassesValue OS { get; set; }

        public decimal PupillaryDistance { get; set; }

        /// <summary>
        ///     Creates the glasses entity through the entity factory; an eye that was not measured
        ///     gets empty values.
        /// </summary>
        public IOphtGlasses ToEntity()
        {
            var factory = BelvinixInject.Get<IEntityFactory>();
            var entity = factory.Create<IOphtGlasses>();
            entity.PupillaryDistance = PupillaryDistance;
            entity.OD = (IOphtGlassesValue) factory.Create<IOphtGlassesValue>().InjectFrom(OD ?? new GlassesValue());
            entity.OS = (IOphtGlassesValue) factory.Create<IOphtGlassesValue>().InjectFrom(OS ?? new GlassesValue());
            return entity;
        }
    }
}
