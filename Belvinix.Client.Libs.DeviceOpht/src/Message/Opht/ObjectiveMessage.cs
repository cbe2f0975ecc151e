using Belvinix.Common.Classes;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Ninject;
using Omu.ValueInjecter;

namespace Belvinix.Client.Libs.DeviceOpht.Message.Opht
{
    /// <summary>
    ///     Objective refraction, one value set per eye; received from a refractometer or sent to a
    ///     device.
    /// </summary>
    public class ObjectiveMessage : DeviceData
    {
        public ObjectiveMessage()
        {
        }

        /// <summary>
        ///     Takes the values of a stored objective refraction, to send them to a device.
        /// </summary>
        public ObjectiveMessage(IOphtObjectiveRefraction entity)
        {
            OD = (ObjectiveValue) new ObjectiveValue().InjectFrom(entity.OD);
            OS = (ObjectiveValue) new ObjectiveValue().InjectFrom(entity.OS);
            PupillaryDistance = entity.PupillaryDistance;
        }

        public ObjectiveValue OD { get; set; }

        public ObjectiveValue OS { get; set; }

        public decimal PupillaryDistance { get; set; }

        /// <summary>
        ///     Creates the objective refraction entity through the entity factory; an eye that was
        ///     not measured gets empty values.
        /// </summary>
        public IOphtObjectiveRefraction ToEntity()
        {
            var factory = BelvinixInject.Get<IEntityFactory>();
            var entity = factory.Create<IOphtObjectiveRefraction>();
            entity.PupillaryDistance = PupillaryDistance;
            entity.OD = (IOphtObjectiveRefractionValue) factory.Create<IOphtObjectiveRefractionValue>().InjectFrom(OD ?? new ObjectiveValue());
            entity.OS = (IOphtObjectiveRefractionValue) factory.Create<IOphtObjectiveRefractionValue>().InjectFrom(OS ?? new ObjectiveValue());
            return entity;
        }
    }
}
