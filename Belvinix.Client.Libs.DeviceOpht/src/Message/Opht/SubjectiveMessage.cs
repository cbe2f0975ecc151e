using Belvinix.Common.Classes;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Ninject;
using Omu.ValueInjecter;

namespace Belvinix.Client.Libs.DeviceOpht.Message.Opht
{
    /// <summary>
    ///     Subjective refraction from a phoropter, one value set per eye.
    /// </summary>
    public class SubjectiveMessage : DeviceData
    {
        public SubjectiveValue OD { get; set; }

        public SubjectiveValue OS { get; set; }

        public decimal PupillaryDistance { get; set; }

        /// <summary>
        ///     Creates the subjective refraction entity through the entity factory; an eye that was
        ///     not measured gets empty values.
        /// </summary>
        public IOphtSubjectiveRefraction ToEntity()
        {
            var factory = BelvinixInject.Get<IEntityFactory>();
            var entity = factory.Create<IOphtSubjectiveRefraction>();
            entity.PupillaryDistance = PupillaryDistance;
            entity.OD = (IOphtSubjectiveRefractionValue) factory.Create<IOphtSubjectiveRefractionValue>().InjectFrom(OD ?? new SubjectiveValue());
            entity.OS = (IOphtSubjectiveRefractionValue) factory.Create<IOphtSubjectiveRefractionValue>().InjectFrom(OS ?? new SubjectiveValue());
            return entity;
        }
    }
}
