using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Linq.Expressions;
using Common.Extensions;
using Belvinix.Common.Enumerations;
using Belvinix.Common.Interfaces.ComplexTypes;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces.Repositories;
using Belvinix.Common.Interfaces.Services;
using Newtonsoft.Json;

namespace Belvinix.Common.Data.Entities
{
	/// <summary>
	///     The patient.
	/// </summary>
	public class Patient : Entity, IPatientCh
	{
		private int mId;
		private string mTitle;
		private string mFirstName1;
		private string mFirstName2;
		private string mLastName1;
		private string mLastName2;
		private int? mGender;
		private int? mMaritalStatus;
		private DateTime mBirthDate;
		private bool mIsDeceased;
		private string mRemarks;
		private string mSensitiveRemarks;
		private string mAhvNumber;
		private int? mBillingMode;
		private string mPhonePrivate;
		private string mPhoneWork;
		private string mPhoneMobile;
		private string mFax;
		private string mEmail;
		private string mOccupation;
		private bool mNotInsuredDomestically;
		private bool mInsuranceInformationMissing;
		private bool mIsInactive;
		private byte[] mRowVersion;
		private Address mAddress;
		private int mAddressId;
		private Address mBillingAddress;
		private int? mBillingAddressId;
		private Associate mAssociate;
		private int? mAssociateId;
		private Doctor mAttending;
		private int mAttendingId;
		private Contact mGeneralPractitioner;
		private int? mGeneralPractitionerId;
		private Contact mReferringDoctor;
		private int? mReferringDoctorId;
		private TargetPressure mTargetPressure;
		private int mTargetPressureId;
		// Observable, as a new patient's covers are, so that covers added or removed show at once;
		// EF fills a loaded patient's covers into it instead of into a HashSet of its own.
		private ICollection<PatientInsurance> mPatientInsurances = new ObservableCollection<PatientInsurance>();
		private ICollection<Appointment> mPatientAppointments;
		private ICollection<Invoice> mInvoices;
		private ICollection<InterventionEntry> mInterventionEntries;
		private ICollection<TreatmentEntry> mTreatmentEntries;
		private ICollection<PatientFile> mFiles;
		private ICollection<Allergy> mAllergies;
		private ICollection<Consultation> mConsultations;
		private ICollection<OphtPatientClassification> mOphtPatientClassifications;

		/// <summary>
		///     Gets or sets the unique id of the patient.
		/// </summary>
		public override int Id
		{
			get { return mId; }
			set
			{
				if (mId == value)
					return;
				mId = value;
				IsChanged = true;
				OnPropertyChanged("Id");
			}
		}

		/// <summary>
		///     The title (Dr.).
		/// </summary>
		public string Title
		{
			get { return mTitle; }
			set
			{
				if (string.Equals(mTitle, value, StringComparison.Ordinal))
					return;
				mTitle = value;
				IsChanged = true;
				OnPropertyChanged("Title");
			}
		}

		/// <summary>
		///     Gets or sets the prename 1.
		/// </summary>
		public string FirstName1
		{
			get { return mFirstName1; }
			set
			{
				if (string.Equals(mFirstName1, value, StringComparison.Ordinal))
					return;
				mFirstName1 = value;
				IsChanged = true;
				// Derived properties such as MailAddress, FullName and LongSummary have no setter,
				// so the setters of their inputs raise change notifications for them. Add to these
				// lists when a derived property starts using another field.
				OnPropertyChanged("MailAddress");
				OnPropertyChanged("FullName");
				OnPropertyChanged("LongSummary");
				OnPropertyChanged("FirstName1");
			}
		}

		/// <summary>
		///     Gets or sets the prename 2.
		/// </summary>
		public string FirstName2
		{
			get { return mFirstName2; }
			set
			{
				if (string.Equals(mFirstName2, value, StringComparison.Ordinal))
					return;
				mFirstName2 = value;
				IsChanged = true;
				OnPropertyChanged("LongSummary");
				OnPropertyChanged("FirstName2");
			}
		}

		/// <summary>
		///     Gets or sets the name 1.
		/// </summary>
		public string LastName1
		{
			get { return mLastName1; }
			set
			{
				if (string.Equals(mLastName1, value, StringComparison.Ordinal))
					return;
				mLastName1 = value;
				IsChanged = true;
				OnPropertyChanged("MailAddress");
				OnPropertyChanged("FullName");
				OnPropertyChanged("LongSummary");
				OnPropertyChanged("LastName1");
			}
		}

		/// <summary>
		///     Gets or sets the name 2.
		/// </summary>
		public string LastName2
		{
			get { return mLastName2; }
			set
			{
				if (string.Equals(mLastName2, value, StringComparison.Ordinal))
					return;
				mLastName2 = value;
				IsChanged = true;
				OnPropertyChanged("MailAddress");
				OnPropertyChanged("FullName");
				OnPropertyChanged("LongSummary");
				OnPropertyChanged("LastName2");
			}
		}

		/// <summary>
		///     Gets or sets the gender.
		/// </summary>
		/// <value>
		///     The gender.
		/// </value>
		public int? Gender
		{
			get { return mGender; }
			set
			{
				if (Nullable.Equals(mGender, value))
					return;
				mGender = value;
				IsChanged = true;
				OnPropertyChanged("Salutation");
				OnPropertyChanged("MailAddress");
				OnPropertyChanged("Gender");
			}
		}

		/// <summary>
		///     Gets or sets the marital status.
		/// </summary>
		public int? MaritalStatus
		{
			get { return mMaritalStatus; }
			set
			{
				if (Nullable.Equals(mMaritalStatus, value))
					return;
				mMaritalStatus = value;
				IsChanged = true;
				OnPropertyChanged("Salutation");
				OnPropertyChanged("MailAddress");
				OnPropertyChanged("MaritalStatus");
			}
		}

		/// <summary>
		///     Gets or sets the birth date.
		/// </summary>
		public DateTime BirthDate
		{
			get { return mBirthDate; }
			set
			{
				if (DateTime.Equals(mBirthDate, value))
					return;
				mBirthDate = value;
				IsChanged = true;
				OnPropertyChanged("LongSummary");
				OnPropertyChanged("BirthDate");
			}
		}

		/// <summary>
		///     Gets or sets a value indicating whether this person is deceased.
		/// </summary>
		public bool IsDeceased
		{
			get { return mIsDeceased; }
			set
			{
				if (mIsDeceased == value)
					return;
				mIsDeceased = value;
				IsChanged = true;
				OnPropertyChanged("IsDeceased");
			}
		}

		/// <summary>
		///     The Remarks.
		/// </summary>
		public string Remarks
		{
			get { return mRemarks; }
			set
			{
				if (string.Equals(mRemarks, value, StringComparison.Ordinal))
					return;
				mRemarks = value;
				IsChanged = true;
				OnPropertyChanged("HasRemark");
				OnPropertyChanged("Remarks");
			}
		}

		/// <summary>
		///     The sensitive Remarks.
		/// </summary>
		public string SensitiveRemarks
		{
			get { return mSensitiveRemarks; }
			set
			{
				if (string.Equals(mSensitiveRemarks, value, StringComparison.Ordinal))
					return;
				mSensitiveRemarks = value;
				IsChanged = true;
				OnPropertyChanged("HasSensitiveRemark");
				OnPropertyChanged("SensitiveRemarks");
			}
		}

		/// <summary>
		///     Gets or sets the AHV Number.
		/// </summary>
		public string AhvNumber
		{
			get { return mAhvNumber; }
			set
			{
				if (string.Equals(mAhvNumber, value, StringComparison.Ordinal))
					return;
				mAhvNumber = value;
				IsChanged = true;
				OnPropertyChanged("AhvNumber");
			}
		}

		/// <summary>
		///     Gets or sets the billing mode of the patient (TG, TP).
		/// </summary>
		public int? BillingMode
		{
			get { return mBillingMode; }
			set
			{
				if (Nullable.Equals(mBillingMode, value))
					return;
				mBillingMode = value;
				IsChanged = true;
				OnPropertyChanged("BillingMode");
			}
		}

		/// <summary>
		///     Gets or sets the private phone number.
		/// </summary>
		public string PhonePrivate
		{
			get { return mPhonePrivate; }
			set
			{
				if (string.Equals(mPhonePrivate, value, StringComparison.Ordinal))
					return;
				mPhonePrivate = value;
				IsChanged = true;
				OnPropertyChanged("PhonePrivate");
			}
		}

		/// <summary>
		///     Gets or sets the phone number at the office.
		/// </summary>
		public string PhoneWork
		{
			get { return mPhoneWork; }
			set
			{
				if (string.Equals(mPhoneWork, value, StringComparison.Ordinal))
					return;
				mPhoneWork = value;
				IsChanged = true;
				OnPropertyChanged("PhoneWork");
			}
		}

		/// <summary>
		///     Gets or sets the mobile phone number.
		/// </summary>
		public string PhoneMobile
		{
			get { return mPhoneMobile; }
			set
			{
				if (string.Equals(mPhoneMobile, value, StringComparison.Ordinal))
					return;
				mPhoneMobile = value;
				IsChanged = true;
				OnPropertyChanged("PhoneMobile");
			}
		}

		/// <summary>
		///     Gets or sets the fax number.
		/// </summary>
		public string Fax
		{
			get { return mFax; }
			set
			{
				if (string.Equals(mFax, value, StringComparison.Ordinal))
					return;
				mFax = value;
				IsChanged = true;
				OnPropertyChanged("Fax");
			}
		}

		/// <summary>
		///     Gets or sets the email address.
		/// </summary>
		public string Email
		{
			get { return mEmail; }
			set
			{
				if (string.Equals(mEmail, value, StringComparison.Ordinal))
					return;
				mEmail = value;
				IsChanged = true;
				OnPropertyChanged("Email");
			}
		}

		/// <summary>
		///     Gets or sets the occupation.
		/// </summary>
		public string Occupation
		{
			get { return mOccupation; }
			set
			{
				if (string.Equals(mOccupation, value, StringComparison.Ordinal))
					return;
				mOccupation = value;
				IsChanged = true;
				OnPropertyChanged("Occupation");
			}
		}

		/// <summary>
		///     Indicates that the patient is not insured domestically.
		/// </summary>
		public bool NotInsuredDomestically
		{
			get { return mNotInsuredDomestically; }
			set
			{
				if (mNotInsuredDomestically == value)
					return;
				mNotInsuredDomestically = value;
				IsChanged = true;
				OnPropertyChanged("NotInsuredDomestically");
			}
		}

		/// <summary>
		///     Gets or sets a value indicating whether this instance has missing insurance information.
		/// </summary>
		public bool InsuranceInformationMissing
		{
			get { return mInsuranceInformationMissing; }
			set
			{
				if (mInsuranceInformationMissing == value)
					return;
				mInsuranceInformationMissing = value;
				IsChanged = true;
				OnPropertyChanged("InsuranceInformationMissing");
			}
		}

		/// <summary>
		///     Gets or sets a value indicating whether this instance is inactive.
		/// </summary>
		public bool IsInactive
		{
			get { return mIsInactive; }
			set
			{
				if (mIsInactive == value)
					return;
				mIsInactive = value;
				IsChanged = true;
				OnPropertyChanged("IsInactive");
			}
		}

		/// <summary>
		/// With the Timestamp attribute, Entity Framework uses this as a concurrency token. The
		/// setter has no equality check, so every load or save marks the entity changed.
		/// </summary>
		[Timestamp]
		public byte[] RowVersion
		{
			get { return mRowVersion; }
			set
			{
				mRowVersion = value;
				IsChanged = true;
				OnPropertyChanged("RowVersion");
			}
		}

		/// <summary>
		///     Gets or sets the address.
		/// </summary>
		public virtual Address Address
		{
			get { return mAddress; }
			set
			{
				if (mAddress == value)
					return;
				mAddress = value;
				IsChanged = true;
				OnPropertyChanged("MailAddress");
				OnPropertyChanged("LongSummary");
				// The interface-qualified name is raised as well, so bindings made through the
				// IPatient interface are updated too.
				OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IPatient.Address");
				OnPropertyChanged("Address");
			}
		}

		/// <summary>
		///     Gets or sets the address id.
		/// </summary>
		public int AddressId
		{
			get { return mAddressId; }
			set
			{
				if (mAddressId == value)
					return;
				mAddressId = value;
				IsChanged = true;
				OnPropertyChanged("AddressId");
			}
		}

		/// <summary>
		///     Gets or sets the billing address.
		/// </summary>
		/// <value>
		///     The billing address.
		/// </value>
		public virtual Address BillingAddress
		{
			get { return mBillingAddress; }
			set
			{
				if (mBillingAddress == value)
					return;
				mBillingAddress = value;
				IsChanged = true;
				OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IPatient.BillingAddress");
				OnPropertyChanged("BillingAddress");
			}
		}

		/// <summary>
		///     Gets or sets the billing address id.
		/// </summary>
		/// <value>
		///     The billing address id.
		/// </value>
		public int? BillingAddressId
		{
			get { return mBillingAddressId; }
			set
			{
				if (Nullable.Equals(mBillingAddressId, value))
					return;
				mBillingAddressId = value;
				IsChanged = true;
				OnPropertyChanged("BillingAddressId");
			}
		}

		/// <summary>
		///     Gets or sets the associate.
		/// </summary>
		public virtual Associate Associate
		{
			get { return mAssociate; }
			set
			{
				if (mAssociate == value)
					return;
				mAssociate = value;
				IsChanged = true;
				OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IPatient.Associate");
				OnPropertyChanged("Associate");
			}
		}

		/// <summary>
		///     Gets or sets the associate id.
		/// </summary>
		public int? AssociateId
		{
			get { return mAssociateId; }
			set
			{
				if (Nullable.Equals(mAssociateId, value))
					return;
				mAssociateId = value;
				IsChanged = true;
				OnPropertyChanged("AssociateId");
			}
		}

		/// <summary>
		///     Gets or sets the attending.
		/// </summary>
		public virtual Doctor Attending
		{
			get { return mAttending; }
			set
			{
				if (mAttending == value)
					return;
				mAttending = value;
				IsChanged = true;
				OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IPatient.Attending");
				OnPropertyChanged("Attending");
			}
		}

		/// <summary>
		///     Gets or sets the attending id.
		/// </summary>
		public int AttendingId
		{
			get { return mAttendingId; }
			set
			{
				if (mAttendingId == value)
					return;
				mAttendingId = value;
				IsChanged = true;
				OnPropertyChanged("AttendingId");
			}
		}

		/// <summary>
		///     Gets or sets the general practitioner.
		/// </summary>
		public virtual Contact GeneralPractitioner
		{
			get { return mGeneralPractitioner; }
			set
			{
				if (mGeneralPractitioner == value)
					return;
				mGeneralPractitioner = value;
				IsChanged = true;
				OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IPatient.GeneralPractitioner");
				OnPropertyChanged("GeneralPractitioner");
			}
		}

		/// <summary>
		///     Gets or sets the general practitioner id.
		/// </summary>
		public int? GeneralPractitionerId
		{
			get { return mGeneralPractitionerId; }
			set
			{
				if (Nullable.Equals(mGeneralPractitionerId, value))
					return;
				mGeneralPractitionerId = value;
				IsChanged = true;
				OnPropertyChanged("GeneralPractitionerId");
			}
		}

		/// <summary>
		///     Gets or sets the referring doctor.
		/// </summary>
		public virtual Contact ReferringDoctor
		{
			get { return mReferringDoctor; }
			set
			{
				if (mReferringDoctor == value)
					return;
				mReferringDoctor = value;
				IsChanged = true;
				OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IPatient.ReferringDoctor");
				OnPropertyChanged("ReferringDoctor");
			}
		}

		/// <summary>
		///     Gets or sets the referring doctor id.
		/// </summary>
		public int? ReferringDoctorId
		{
			get { return mReferringDoctorId; }
			set
			{
				if (Nullable.Equals(mReferringDoctorId, value))
					return;
				mReferringDoctorId = value;
				IsChanged = true;
				OnPropertyChanged("ReferringDoctorId");
			}
		}

		/// <summary>
		///     Gets or sets the target blood pressure to achieve.
		/// </summary>
		public virtual TargetPressure TargetPressure
		{
			get { return mTargetPressure; }
			set
			{
				if (mTargetPressure == value)
					return;
				mTargetPressure = value;
				IsChanged = true;
				OnPropertyChanged("TargetPressure");
			}
		}

		/// <summary>
		///     Gets or sets the target blood pressure id.
		/// </summary>
		public int TargetPressureId
		{
			get { return mTargetPressureId; }
			set
			{
				if (mTargetPressureId == value)
					return;
				mTargetPressureId = value;
				IsChanged = true;
				OnPropertyChanged("TargetPressureId");
			}
		}

		/// <summary>
		///     Gets or sets the patient insurances.
		/// </summary>
		public virtual ICollection<PatientInsurance> PatientInsurances
		{
			get { return mPatientInsurances; }
			set
			{
				if (mPatientInsurances == value)
					return;
				mPatientInsurances = value;
				IsChanged = true;
				OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IPatient.PatientInsurances");
				OnPropertyChanged("PatientInsurances");
			}
		}

		/// <summary>
		///     Gets or sets the patient appointments.
		/// </summary>
		public virtual ICollection<Appointment> PatientAppointments
		{
			get { return mPatientAppointments; }
			set
			{
				if (mPatientAppointments == value)
					return;
				mPatientAppointments = value;
				IsChanged = true;
				OnPropertyChanged("PatientAppointments");
			}
		}

		/// <summary>
		///     Gets or sets the invoices.
		/// </summary>
		public virtual ICollection<Invoice> Invoices
		{
			get { return mInvoices; }
			set
			{
				if (mInvoices == value)
					return;
				mInvoices = value;
				IsChanged = true;
				OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IPatient.Invoices");
				OnPropertyChanged("Invoices");
			}
		}

		public virtual ICollection<InterventionEntry> InterventionEntries
		{
			get { return mInterventionEntries; }
			set
			{
				if (mInterventionEntries == value)
					return;
				mInterventionEntries = value;
				IsChanged = true;
				OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IPatient.InterventionEntries");
				OnPropertyChanged("InterventionEntries");
			}
		}

		public virtual ICollection<TreatmentEntry> TreatmentEntries
		{
			get { return mTreatmentEntries; }
			set
			{
				if (mTreatmentEntries == value)
					return;
				mTreatmentEntries = value;
				IsChanged = true;
				// Replacing the collection also refreshes OphtActiveDrugs. Adding to or removing
				// from the existing collection does not.
				OnPropertyChanged("OphtActiveDrugs");
				OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IPatient.TreatmentEntries");
				OnPropertyChanged("TreatmentEntries");
			}
		}

		public virtual ICollection<PatientFile> Files
		{
			get { return mFiles; }
			set
			{
				if (mFiles == value)
					return;
				mFiles = value;
				IsChanged = true;
				OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IPatient.Files");
				OnPropertyChanged("Files");
			}
		}

		public virtual ICollection<Allergy> Allergies
		{
			get { return mAllergies; }
			set
			{
				if (mAllergies == value)
					return;
				mAllergies = value;
				IsChanged = true;
				OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IPatient.Allergies");
				OnPropertyChanged("Allergies");
			}
		}

		/// <summary>
		///     Gets or sets the consultations.
		/// </summary>
		public virtual ICollection<Consultation> Consultations
		{
			get { return mConsultations; }
			set
			{
				if (mConsultations == value)
					return;
				mConsultations = value;
				IsChanged = true;
				OnPropertyChanged("Consultations");
			}
		}

		/// <summary>
		///     Gets or sets the ophthalmic patient classifications.
		/// </summary>
		public virtual ICollection<OphtPatientClassification> OphtPatientClassifications
		{
			get { return mOphtPatientClassifications; }
			set
			{
				if (mOphtPatientClassifications == value)
					return;
				mOphtPatientClassifications = value;
				IsChanged = true;
				OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IPatient.OphtPatientClassifications");
				OnPropertyChanged("OphtPatientClassifications");
			}
		}

		/// <summary>
		///     Gets the form of address.
		/// </summary>
		[JsonIgnore]
		public string Salutation
		{
			get
			{
				// The result follows the current thread's culture, not the patient's, so the same
				// patient can get a different salutation on another thread. Any language other
				// than en, de, fr or it, and any gender other than male or female, gives an empty
				// string.
				switch (System.Threading.Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName)
				{
					case "en":
						if (Gender == GenderType.Male.Value)
							return "Mr.";
						if (Gender == GenderType.Female.Value)
							return MaritalStatus == MaritalStatusType.Unmarried.Value ? "Ms." : "Mrs.";
						return "";

					// German always uses "Frau", whatever the marital status. In en, fr and it
					// only the Unmarried status picks the unmarried form, so a null MaritalStatus
					// gives the married form.
					case "de":
						if (Gender == GenderType.Male.Value)
							return "Herr";
						if (Gender == GenderType.Female.Value)
							return "Frau";
						return "";

					case "fr":
						if (Gender == GenderType.Male.Value)
							return "Monsieur";
						if (Gender == GenderType.Female.Value)
							return MaritalStatus == MaritalStatusType.Unmarried.Value ? "Madmoiselle" : "Madame";
						return "";

					case "it":
						if (Gender == GenderType.Male.Value)
							return "Signor";
						if (Gender == GenderType.Female.Value)
							return MaritalStatus == MaritalStatusType.Unmarried.Value ? "Signorina" : "Signora";
						return "";

					default:
						return "";
				}
			}
		}

		/// <summary>
		///     Gets the mail address.
		/// </summary>
		[JsonIgnore]
		public string MailAddress
		{
			get
			{
				var address = Address;
				// When there is no address, a fixed English text is returned rather than null, so
				// the salutation and name are not shown either.
				if (address == null)
					return "no address";
				// Empty parts leave blank lines, so "\n\n" is collapsed three times, which removes
				// runs of up to four newlines. "-\n" drops the hyphen when LastName2 is empty.
				// Replace("CH", "") removes every "CH" in the text, wherever it appears, not only
				// the country value.
				return
					string.Format("{0}\n{1} {2}-{3}\n{4}\n{5}\n{6}\n{7}\n{8} {9}\n{10}", Salutation, FirstName1, LastName1,
							LastName2, address.Additive, address.Street1, address.Street2, address.PoBox, address.Zip,
							address.City, address.Country).Replace("\n\n", "\n").Replace("\n\n", "\n").Replace("\n\n", "\n")
						.Replace("-\n", "\n").Replace("CH", "").Trim();
			}
		}

		/// <summary>
		///     Gets the name of the person in conventional form. e.g. LastName1-LastName2 FirstName1
		/// </summary>
		[JsonIgnore]
		public string FullName
		{
			get
			{
				// A LastName2 that is only whitespace counts as absent, e.g. "Muster Anna".
				// Otherwise the names are joined with a hyphen, e.g. "Muster-Meier Anna".
				if (string.IsNullOrWhiteSpace(LastName2))
					return LastName1 + " " + FirstName1;
				return LastName1 + "-" + LastName2 + " " + FirstName1;
			}
		}

		/// <summary>
		///     Gets the long identification.
		/// </summary>
		[JsonIgnore]
		public string LongSummary
		{
			get
			{
				if (Address != null)
					return "{0} (Id={1}) (*{2:dd.MM.yyyy}), {3}".F(FullName, Id, BirthDate.Date, Address.City);

				return "{0} (Id={1}) (*{2:dd.MM.yyyy})".F(FullName, Id, BirthDate.Date);
			}
		}

		/// <summary>
		///     Gets a value indicating whether this Patient has a remark.
		/// </summary>
		[JsonIgnore]
		public bool HasRemark
		{
			get { return !string.IsNullOrWhiteSpace(Remarks); }
		}

		/// <summary>
		///     Gets a value indicating whether this Patient has sensisitve remarks.
		/// </summary>
		[JsonIgnore]
		public bool HasSensitiveRemark
		{
			get { return !string.IsNullOrWhiteSpace(SensitiveRemarks); }
		}

		/// <summary>
		///     Gets the ophthalmic active drugs.
		///     Gets all entries that are
		///     - ophth or drug
		///     - are ongoing
		/// </summary>
		/// <value>
		///     The ophthalmicactive drugs.
		/// </value>
		[JsonIgnore, NotMapped]
		public List<TreatmentEntry> OphtActiveDrugs
		{
			get
			{
				// Today is read once, so every entry is compared against the same date even if the
				// list is built across midnight.
				var today = DateTime.Today;
				var entries = TreatmentEntries;
				if (entries == null)
					return null;

				// Only TreatmentType.OphthalmicDrugTreatment and TreatmentType.DropTreatment
				// entries count, and Start and End are both inclusive: an entry that ends today is
				// still listed. Returns null, not an empty list, when TreatmentEntries is not
				// loaded. Callers must handle that case.
				return
					entries.Where(e => e.Type == TreatmentType.OphthalmicDrugTreatment || e.Type == TreatmentType.DropTreatment)
						.Where(e => e.Start <= today && today <= e.End)
						.OrderBy(e => e.Name).ToList();
			}
		}

		#region IPatient

		[JsonIgnore]
		IAssociate IPatient.Associate
		{
			get { return Associate; }
			set
			{
				if (Associate == value)
					return;
				// If the value does not implement the concrete Associate class, the "as" cast
				// stores null. The same applies to the other interface setters below.
				Associate = value as Associate;
				IsChanged = true;
				OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IPatient.Associate");
			}
		}

		[JsonIgnore]
		IAddress IPatient.Address
		{
			get { return Address; }
			set
			{
				if (Address == value)
					return;
				Address = value as Address;
				IsChanged = true;
				OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IPatient.Address");
			}
		}

		[JsonIgnore]
		IAddress IPatient.BillingAddress
		{
			get { return BillingAddress; }
			set
			{
				if (BillingAddress == value)
					return;
				BillingAddress = value as Address;
				IsChanged = true;
				OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IPatient.BillingAddress");
			}
		}

		[JsonIgnore]
		IDoctor IPatient.Attending
		{
			get { return Attending; }
			set
			{
				if (Attending == value)
					return;
				Attending = value as Doctor;
				IsChanged = true;
				OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IPatient.Attending");
			}
		}

		[JsonIgnore]
		IEnumerable<IPatientInsurance> IPatient.PatientInsurances
		{
			get { return PatientInsurances; }
		}

		[JsonIgnore]
		IEnumerable<IPatientFile> IPatient.Files
		{
			get { return Files; }
		}

		[JsonIgnore]
		IEnumerable<IInvoice> IPatient.Invoices
		{
			get { return Invoices; }
		}

		[JsonIgnore]
		IEnumerable<IAllergy> IPatient.Allergies
		{
			get { return Allergies; }
		}

		[JsonIgnore]
		IContact IPatient.GeneralPractitioner
		{
			get { return GeneralPractitioner; }
			set
			{
				if (GeneralPractitioner == value)
					return;
				GeneralPractitioner = value as Contact;
				IsChanged = true;
				OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IPatient.GeneralPractitioner");
			}
		}

		[JsonIgnore]
		IContact IPatient.ReferringDoctor
		{
			get { return ReferringDoctor; }
			set
			{
				if (ReferringDoctor == value)
					return;
				ReferringDoctor = value as Contact;
				IsChanged = true;
				OnPropertyChanged("Belvinix.Common.Interfaces.Entities.IPatient.ReferringDoctor");
			}
		}

		[JsonIgnore]
		IEnumerable<IOphtPatientClassification> IPatient.OphtPatientClassifications
		{
			get { return OphtPatientClassifications; }
		}

		[JsonIgnore]
		IEnumerable<IInterventionEntry> IPatient.InterventionEntries
		{
			get { return InterventionEntries; }
		}

		[JsonIgnore]
		IEnumerable<ITreatmentEntry> IPatient.TreatmentEntries
		{
			get { return TreatmentEntries; }
		}

		#endregion

		/// <summary>
		///     Adds a patient insurance.
		/// </summary>
		/// <param name="patientInsurance">The patient insurance.</param>
		/// <param name="patientRepository">The patient repository.</param>
		public void AddPatientInsurance(IPatientInsurance patientInsurance, IPatientRepository patientRepository)
		{
			// Add new patient insurance
			PatientInsurances.Add((PatientInsurance) patientInsurance);
			// The insurance is added to the collection and the repository before Patient and
			// PatientId are set. If Id is still 0 because the patient is unsaved, PatientId is
			// stored as 0.
			patientRepository.Add(patientInsurance);
			OnPropertyChanged(() => PatientInsurances);

			patientInsurance.Patient = this;
			patientInsurance.PatientId = Id;
		}

		/// <summary>
		///     Removes a patient insurance.
		/// </summary>
		/// <param name="patientInsurance">The patient insurance.</param>
		/// <param name="patientRepository">The patient repository.</param>
		public void RemovePatientInsurance(IPatientInsurance patientInsurance, IPatientRepository patientRepository)
		{
			// Remove patient insurance
			PatientInsurances.Remove((PatientInsurance) patientInsurance);
			// The row is removed both from the collection and through the repository, so it is
			// deleted rather than just unlinked.
			patientRepository.Remove(patientInsurance);
			OnPropertyChanged(() => PatientInsurances);
		}

		public void AddFile(IPatientFile file, IPatientRepository patientRepository)
		{
			// Unlike insurances, files only change the collection. The repository is not used and
			// no change notification is raised.
			Files.Add((PatientFile) file);
		}

		public void RemoveFile(IPatientFile file, IPatientRepository patientRepository)
		{
			Files.Remove((PatientFile) file);
		}

		/// <summary>
		///     Creates the billing address.
		/// </summary>
		/// <param name="patientRepository">The patient repository.</param>
		public void CreateBillingAddress(IPatientRepository patientRepository)
		{
			// Any existing billing address is removed through the repository before being
			// replaced, so it is deleted rather than left orphaned. BillingAddressId is not reset
			// here.
			if (BillingAddress != null)
				patientRepository.Remove(BillingAddress);

			BillingAddress = new Address();
			patientRepository.Add(BillingAddress);
		}

		/// <summary>
		///     Deletes the billing address.
		/// </summary>
		/// <param name="patientRepository">The patient repository.</param>
		public void DeleteBillingAddress(IPatientRepository patientRepository)
		{
			// BillingAddressId is also cleared here, so the stored foreign key does not keep
			// pointing at the deleted address.
			patientRepository.Remove(BillingAddress);
			BillingAddress = null;
			BillingAddressId = null;
		}

		/// <summary>
		///     Creates the associate.
		/// </summary>
		/// <param name="patientRepository">The patient repository.</param>
		public void CreateAssociate(IPatientRepository patientRepository)
		{
			// Associate.Address must be read before Associate is replaced. Both rows are removed
			// so that no orphaned address stays behind.
			if (Associate != null)
			{
				patientRepository.Remove(Associate);
				patientRepository.Remove(Associate.Address);
			}

			Associate = new Associate {Address = new Address()};
			// The address is added before the associate that refers to it.
			patientRepository.Add(Associate.Address);
			patientRepository.Add(Associate);
		}

		/// <summary>
		///     Deletes the associate.
		/// </summary>
		/// <param name="patientRepository">The patient repository.</param>
		public void DeleteAssociate(IPatientRepository patientRepository)
		{
			// This assumes an associate is present. If Associate is null, the Associate.Address
			// access below throws.
			patientRepository.Remove(Associate);
			patientRepository.Remove(Associate.Address);
			Associate = null;
			AssociateId = null;
		}

		/// <summary>
		///     Applies the card information.
		/// </summary>
		/// <param name="cardInformation">The card information.</param>
		/// <param name="repository">The repository.</param>
		public void ApplyCardInformation(ICardInformation cardInformation, IList<IInsuranceCh> insurances, IPatientRepository repository)
		{
			// This check has to run before any field is overwritten. Otherwise a failed call would
			// leave the name, birth date and AHV number changed while the insurance stays
			// untouched.
			if (PatientInsurances == null)
				throw new InvalidOperationException("PatientInsurances must be loaded to apply card information.");

			FirstName1 = cardInformation.FirstName;
			// The self-assignment only writes the card's LastName back to itself. Only LastName1
			// comes from the card; LastName2, FirstName2 and MaritalStatus keep their old values.
			LastName1 = cardInformation.LastName = cardInformation.LastName;
			BirthDate = cardInformation.BirthDate;
			AhvNumber = cardInformation.AhvNumber;
			Gender = cardInformation.Gender;

			// Remove leading zeros in BAG number
			var bag = cardInformation.InsuranceBagNumber.Trim();
			// Leading zeros are stripped but at least four characters are kept: "000123" becomes
			// "0123" and "00042" becomes "0042". The shortened value must match
			// Insurance.BagNumber exactly, because the comparison is case- and
			// culture-independent.
			while (bag.StartsWith("0") && bag.Length > 4)
				bag = bag.Substring(1);

			// Find insurance
			var insurance = insurances.Where(x => x.BagNumber != null).FirstOrDefault(i => i.BagNumber == bag);
			// By the time this throws, the personal fields from the card have already been
			// applied. The exception message shows the BAG number as read from the card, not the
			// trimmed one.
			if (insurance == null)
				throw new InvalidOperationException("Insurance with BAG-Number {0} not found.".F(cardInformation.InsuranceBagNumber));

			// Only the patient's newest insurance row is updated, and only if it belongs to the
			// insurer on the card. When the newest row names another insurer, a new row is added
			// instead. If several rows share the latest ValidFrom, the first one in the collection
			// wins.
			var pi = PatientInsurances.FirstOrDefault(
					i => i.InsuranceId == insurance.Id && !PatientInsurances.Any(x => x.ValidFrom > i.ValidFrom));

			if (pi == null)
			{
				// A new insurance starts on the first day of the current month, e.g. a card read
				// on 17.03 gives ValidFrom 01.03 of that year. Its type is always Kvg.
				AddPatientInsurance(
					new PatientInsurance
					{
						Insurance = (Insurance) insurance,
						InsuranceId = insurance.Id,
						InsuranceNumber = cardInformation.InsuranceCardNumber,
						ValidFrom = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1),
						ValidTo = cardInformation.InsuranceExpiryDate,
						Type = InsuranceType.Kvg.Value
					}, repository);
			}
			else
			{
				pi.InsuranceNumber = cardInformation.InsuranceCardNumber;
				pi.ValidTo = cardInformation.InsuranceExpiryDate;
			}
		}

		public override bool Validate(IChildWindowService childWindowService)
		{
			var valid = base.Validate(childWindowService);

			// Address is required here, and a null Address throws. Optional parts count as valid
			// when absent. The non-short-circuit & ensures every part is validated, so all of
			// their errors are reported in one pass.
			valid &= Address.Validate(childWindowService);
			// A missing billing address does not make the patient invalid.
			valid &= BillingAddress?.Validate(childWindowService) ?? true;
			valid &= Associate?.Validate(childWindowService) ?? true;
			valid &= Associate?.Address?.Validate(childWindowService) ?? true;
			
			// PatientInsurances must be loaded. Each insurance is validated even after an earlier
			// failure.
			return PatientInsurances
				.Aggregate(valid, (current, pi) => current & pi.Validate(childWindowService));
		}
	}
}
