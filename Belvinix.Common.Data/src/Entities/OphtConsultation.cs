/*
 * Extends a consultation with per-eye acuity records (OD, OS) and four child collections: glasses,
 * objective and subjective refractions and keratometries. Setters change state only on a new
 * value, then mark IsChanged and raise notifications, including for the derived BestVaOd and
 * BestVaOs whenever an input they read is replaced. Through the interface the per-eye values stay
 * settable, while the collections become read-only sequences edited through the Add and Remove
 * methods. The Abbrev properties shorten free text for single-line display.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Belvinix.Common.Interfaces.Entities;

namespace Belvinix.Common.Data.Entities
{
    public class OphtConsultation : Consultation, IOphtConsultation
    {
        private OphtNumericValue _od;
        private int _odId;
        private OphtNumericValue _os;
        private int _osId;
        private ICollection<OphtGlasses> _glasses;
        private ICollection<OphtObjectiveRefraction> _objectiveRefractions;
        private ICollection<OphtSubjectiveRefraction> _subjectiveRefractions;
        private ICollection<OphtKeratometry> _keratometries;

        public virtual OphtNumericValue OD
        {
            get { return _od; }
            set
            {
                if (_od != value) {
                    _od = value; IsChanged = true;
                    // BestVaOd reads OD, so replacing OD must tell bindings to re-read it too.
                    OnPropertyChanged("BestVaOd");
                    OnPropertyChanged("OD"); OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IOphtConsultation.OD");
                }
            }
        }
        public int ODId
        {
            get { return _odId; }
            set { if (_odId != value) { _odId = value; IsChanged = true; OnPropertyChanged("ODId"); } }
        }
        public virtual OphtNumericValue OS
        {
            get { return _os; }
            set
            {
                if (_os != value) {
                    _os = value; IsChanged = true;
                    OnPropertyChanged("BestVaOs");
                    OnPropertyChanged("OS"); OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IOphtConsultation.OS");
                }
            }
        }
        public int OSId
        {
            get { return _osId; }
            set { if (_osId != value) { _osId = value; IsChanged = true; OnPropertyChanged("OSId"); } }
        }
        public virtual ICollection<OphtGlasses> Glasses
        {
            get { return _glasses; }
            set
            {
                if (_glasses != value) { _glasses = value; IsChanged = true; OnPropertyChanged("Glasses"); OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IOphtConsultation.Glasses"); }
            }
        }
        public virtual ICollection<OphtObjectiveRefraction> ObjectiveRefractions
        {
            get { return _objectiveRefractions; }
            set
            {
                if (_objectiveRefractions != value)
                {
                    _objectiveRefractions = value; IsChanged = true; OnPropertyChanged("ObjectiveRefractions"); OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IOphtConsultation.ObjectiveRefractions");
                }
            }
        }
        public virtual ICollection<OphtSubjectiveRefraction> SubjectiveRefractions
        {
            get { return _subjectiveRefractions; }
            set
            {
                if (_subjectiveRefractions != value) {
                    _subjectiveRefractions = value; IsChanged = true;
                    // Both best acuities take a maximum over these refractions, so both are
                    // re-raised when the collection is replaced.
                    OnPropertyChanged("BestVaOd");
                    OnPropertyChanged("BestVaOs");
                    OnPropertyChanged("SubjectiveRefractions");
                    OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IOphtConsultation.SubjectiveRefractions");
                }
            }
        }
        public virtual ICollection<OphtKeratometry> Keratometries
        {
            get { return _keratometries; }
            set
            {
                if (_keratometries != value) { _keratometries = value; IsChanged = true; OnPropertyChanged("Keratometries"); OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IOphtConsultation.Keratometries"); }
            }
        }

        /// <summary>
        /// Read-only and computed on each access; it has no field and relies on the notifications
        /// raised by the OD and SubjectiveRefractions setters.
        /// </summary>
        public decimal? BestVaOd
        {
            get { return GetBest(OD, x => x.OD); }
        }

        public decimal? BestVaOs
        {
            get { return GetBest(OS, x => x.OS); }
        }

        /// <summary>
        /// Highest of the eye's uncorrected, own-glasses and best-corrected acuities and the
        /// highest subjective-refraction acuity of the same eye.
        /// </summary>
        private decimal? GetBest(OphtNumericValue num, Func<OphtSubjectiveRefraction, OphtSubjectiveRefractionValue> eye)
        {
            // With no per-eye record the result is 0 rather than null, even if subjective
            // refractions hold acuities for that eye.
            if (num == null) return 0;
            // The coalesce chain reaches the subjective maximum only if all three stored acuities
            // are null; Enumerable.Max over decimal? skips nulls and gives null for an empty
            // collection, so null comes back only when no source holds a value.
            // SubjectiveRefractions must be non-null here and every refraction must have the
            // selected eye's value, or the call throws.
            if ((num.SineCorrectione ?? num.WithOwnGlasses ?? num.BestCorrectedVisualAcuity
                ?? SubjectiveRefractions.Max(x => eye(x).VisualAcuity)) == null)
                return null;
            // Max again ignores nulls, so SineCorrectione 0.5, WithOwnGlasses null,
            // BestCorrectedVisualAcuity 0.8 and subjective acuities 0.9 and 1.0 give 1.0.
            return (new decimal?[] {num.SineCorrectione, num.WithOwnGlasses, num.BestCorrectedVisualAcuity,
                SubjectiveRefractions.Max(x => eye(x).VisualAcuity) }).Max();
        }

        public string AbbrevAssessment
        {
            get
            {
                // Null or whitespace-only text gives an empty string, never null.
                if (string.IsNullOrWhiteSpace(Assessment)) return "";
                // Line breaks become "; " so the text fits one line; the 65-character cut is taken
                // after this replacement, so a 100-character result becomes its first 65
                // characters plus " [...]", 71 in all.
                string data = Assessment.Replace("\n", "; ");
                if (data.Length > 65) data = data.Substring(0, 65) + " [...]";
                return data;
            }
        }

        public string AbbrevProcedure
        {
            get
            {
                // Same rule as AbbrevAssessment, applied to Procedure.
                if (string.IsNullOrWhiteSpace(Procedure)) return "";
                string data = Procedure.Replace("\n", "; ");
                if (data.Length > 65) data = data.Substring(0, 65) + " [...]";
                return data;
            }
        }


        IOphtNumericValue IOphtConsultation.OD
        {
            get { return OD; }
            set
            {
                // The as cast turns any implementation other than OphtNumericValue into null,
                // which then clears OD; the class setter already raises these notifications and
                // BestVaOd, so here they are raised a second time.
                if (OD != value)
                {
                    OD = value as OphtNumericValue; IsChanged = true; OnPropertyChanged("OD"); OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IOphtConsultation.OD");
                }
            }
        }

        IOphtNumericValue IOphtConsultation.OS
        {
            get { return OS; }
            set
            {
                if (OS != value)
                {
                    OS = value as OphtNumericValue; IsChanged = true; OnPropertyChanged("OS"); OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IOphtConsultation.OS");
                }
            }
        }

        /// <summary>
        /// ICollection&lt;OphtGlasses&gt; converts to IEnumerable&lt;IOphtGlasses&gt; through
        /// covariance, so callers get the same collection object, and a null collection comes back
        /// as null.
        /// </summary>
        IEnumerable<IOphtGlasses> IOphtConsultation.Glasses
        {
            get { return Glasses; }
        }

        IEnumerable<IOphtObjectiveRefraction> IOphtConsultation.ObjectiveRefractions
        {
            get { return ObjectiveRefractions; }
        }

        IEnumerable<IOphtSubjectiveRefraction> IOphtConsultation.SubjectiveRefractions
        {
            get { return SubjectiveRefractions; }
        }

        IEnumerable<IOphtKeratometry> IOphtConsultation.Keratometries
        {
            get { return Keratometries; }
        }

        // The collections must be loaded; the casts throw for another implementation of the
        // interface.
        public void AddGlasses(IOphtGlasses glasses)
        {
            Glasses.Add((OphtGlasses) glasses);
        }

        public void AddObjective(IOphtObjectiveRefraction objective)
        {
            ObjectiveRefractions.Add((OphtObjectiveRefraction) objective);
        }

        public void AddSubjective(IOphtSubjectiveRefraction subjective)
        {
            SubjectiveRefractions.Add((OphtSubjectiveRefraction) subjective);
        }

        public void AddKeratometry(IOphtKeratometry keratometry)
        {
            Keratometries.Add((OphtKeratometry) keratometry);
        }

        /// <summary>
        /// The bool that Remove returns is discarded; neither these methods nor the Add methods set
        /// IsChanged or raise notifications themselves, so editing subjective refractions this way
        /// changes BestVaOd and BestVaOs without a notification from this class.
        /// </summary>
        public void RemoveGlasses(IOphtGlasses glasses)
        {
            Glasses.Remove((OphtGlasses) glasses);
        }

        public void RemoveObjective(IOphtObjectiveRefraction objective)
        {
            ObjectiveRefractions.Remove((OphtObjectiveRefraction) objective);
        }

        public void RemoveSubjective(IOphtSubjectiveRefraction subjective)
        {
            SubjectiveRefractions.Remove((OphtSubjectiveRefraction) subjective);
        }

        public void RemoveKeratometry(IOphtKeratometry keratometry)
        {
            Keratometries.Remove((OphtKeratometry) keratometry);
        }
    }
}
