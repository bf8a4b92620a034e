/*
 * Derives dose and amount settings for one drug from a DrugAdminInfo record, lazily. init runs
 * once: it applies fixAdminInfo, copies the record's fields and picks one of two modes. In
 * fixed-dose mode amounts count doses; in variable-dose mode amount and dose convert through the
 * concentration by multiplying or dividing. Step sizes and decimal counts follow from that choice.
 * MaxValue, DefaultValue, IsUnspecified and getRateUnit skip init and read fields that only init
 * fills.
 */
namespace ObsaVex
{
	using NetCommonLib;
	using NetDataLib;
	using NetRpcLib;
	using LanviviaCommonResources;

	public class Concentration
	{
		private string RF_ID = "";

		/// <summary>
		/// Only stores the record; nothing is derived until a getter triggers init.
		/// </summary>
		public Concentration(NetRpcLib.DrugAdminInfo dInfo_)
		{
			this.inited = false;
			this.dInfo = dInfo_;
		}

		private void init()
		{
			if (this.inited)
			{
				return;
			}

			// Set before the work below so that the nested getAmountFromDose call, which calls
			// init itself, returns at once instead of recursing.
			this.inited = true;

			this.fixAdminInfo(this.dInfo);

			this.indexKey = this.dInfo.indexKey;
			this.doseDecimals = this.dInfo.displayDecimals;
			this.defaultValue = this.dInfo.defaultValue;
			this.maxValue = this.dInfo.maxValue;
			this.route = this.dInfo.adminType;
			this.routePicture = this.dInfo.picture;
			this.RF_ID = this.dInfo.RFID;
			// Fixed-dose mode covers a zero concentration, the topical, vaccine, inhaled and dosed
			// routes, and the oral-medicine picture.
			this.hasFixedDose = this.dInfo.concentrationValue.value == 0 ||
				this.route == AdminType.AdminTypeTopical ||
				this.route == AdminType.AdminTypeVaccin ||
				this.route == AdminType.AdminTypeInhaled ||
				this.route == AdminType.AdminTypeDosed ||
				this.routePicture == NetCommonLib.FocusPictureType.OralMedicine;

			if (this.hasFixedDose)
			{
				// In fixed-dose mode the amount is one dose with an empty unit, and the default
				// dose serves as the concentration.
				this.defaultAmount = new NetCommonLib.UnitValue(1, new NetCommonLib.Unit());
				this.concentrationValue = this.defaultValue;

				this.doseIncrement = this.concentrationValue.value;

				if (this.doseIncrement == 0)
				{
					this.doseDecimals = 0;
				}
				else
				{
					// Decimals follow the step's magnitude: 0.05 gives Log10 -1.30, which
					// Convert.ToInt32 rounds to -1, so 1 decimal. 500 gives -3, which is clamped
					// to 0 and then raised to 1, so this mode always shows at least one decimal.
					this.doseDecimals = -System.Convert.ToInt32(System.Math.Log10(this.doseIncrement));
				}

				if (this.doseDecimals < 0)
				{
					this.doseDecimals = 0;
				}
				if (this.doseDecimals == 0)
				{
					this.doseDecimals = 1;
				}

				this.amountIncrement = 1;
				this.amountDecimals = 0;
			}
			else
			{ // Variable dose possible
				this.concentrationValue = this.dInfo.concentrationValue;
				// The amount is the default value times the concentration for a Mask picture or a
				// volume default, otherwise the default value divided by it; both conversion
				// methods reuse this flag.
				this.multiplyDefValWithConcentration = this.routePicture == FocusPictureType.Mask || this.defaultValue.unit.unitIsVolume();
				if (this.multiplyDefValWithConcentration)
				{
					this.defaultAmount = this.defaultValue.mul(this.concentrationValue);
				}
				else
				{
					this.defaultAmount = this.defaultValue.div(this.concentrationValue);
				}

				if (this.doseDecimals > 0)
				{
					// Configured decimals set the step directly: 2 decimals give 0.01.
					this.doseIncrement = System.Math.Pow(10, -this.doseDecimals);
				}
				else
				{
					if (this.defaultValue.value == 0d)
					{
						this.doseIncrement = 0;
					}
					else
					{
						// Without decimals the step is a tenth of the default's rounded magnitude:
						// 250 gives Log10 2.40, rounded to 2, so the step is 10^1 = 10.
						int dose_logTenMag = System.Convert.ToInt32(System.Math.Log10(this.defaultValue.value));
						this.doseIncrement = System.Math.Pow(10, dose_logTenMag - 1);
					}
				}

				this.amountIncrement = this.getAmountFromDose(this.doseIncrement);

				if (this.amountIncrement == 0)
				{
					this.amountDecimals = 0;
				}
				else
				{
					// An amount step of 0.2 gives Log10 -0.70, rounded to -1, so 1 decimal; steps
					// of 1 or more end at 0 after the clamp.
					this.amountDecimals = -System.Convert.ToInt32(System.Math.Log10(this.amountIncrement));
				}

				if (this.amountDecimals < 0)
				{
					this.amountDecimals = 0;
				}

				// For these routes, an amount measured exactly in the unit that isAmountVolumeML
				// checks for is forced to one decimal and steps of 0.1.
				if (this.dInfo.adminType == AdminType.AdminTypeDermal
					|| this.dInfo.adminType == AdminType.AdminTypeDropper
					|| this.dInfo.adminType == AdminType.AdminTypeImplant
					|| this.dInfo.adminType == AdminType.AdminTypeInfusion
					|| this.dInfo.adminType == AdminType.AdminTypeNasal
					|| this.dInfo.adminType == AdminType.AdminTypeOral)
				{
					if (this.isAmountVolumeML(this.dInfo))
					{
						this.amountDecimals = 1;
						this.amountIncrement = 0.1;
					}
				}
			}
		}

		public void setDrug(Drug drug_)
		{
			this.drug = drug_;
		}

		public Drug getDrug()
		{
			return this.drug;
		}

		public AdminType getRoute()
		{
			this.init();
			return this.route;
		}

		public int getIndexKey()
		{
			this.init();
			return this.indexKey;
		}

		public string getDisplayName()
		{
			return this.dInfo.drugDisplayName;
		}

		public string getTranslatedDisplayName()
		{
			return Translator.drugNameTranslate(this.dInfo.drugDisplayName);
		}

		public NetCommonLib.UnitValue getUnitValue()
		{
			this.init();

			return this.concentrationValue;
		}

		public double getValue()
		{
			this.init();
			return this.concentrationValue.value;
		}

		public double getDefaultAmount()
		{
			this.init();

			return this.defaultAmount.value;
		}

		public double getDefaultDose()
		{
			this.init();

			return this.defaultValue.value;
		}

		/// <summary>
		/// The maximum amount is fixed at 100 times the default amount, so a default of 2 gives
		/// 200.
		/// </summary>
		public double getMaxAmount()
		{
			this.init();
			return 100 * this.defaultAmount.value;
		}

		public NetCommonLib.UnitValue MaxValue
		{
			get
			{
				return this.maxValue;
			}
		}

		public NetCommonLib.UnitValue DefaultValue
		{
			get
			{
				return this.defaultValue;
			}
		}

		public bool IsUnspecified
		{
			get
			{
				return this.maxValue.value == 0;
			}
		}

		public NetCommonLib.Unit getRateUnit()
		{
			return this.defaultValue.unit;
		}

		/// <summary>
		/// The two amountMicroL factors cancel, so the result is the value of the concentration
		/// multiplied by the unit value built above, divided by the plain concentration value. An
		/// input of zero returns 0, but only after the multiplication has already run.
		/// </summary>
		public double convertAmountFromMicroL(double amountMicroL)
		{
			var amountUV = new NetCommonLib.UnitValue(amountMicroL, new NetCommonLib.Unit(new NetCommonLib.UnitElement(UnitTypeEnum.Length, UnitPrefix.p, 1)));
			var volUV = this.getUnitValue().mul(amountUV);
			if (amountMicroL == 0)
			{
				return 0;
			}
			return amountMicroL * volUV.value / (this.getValue() * amountMicroL);
		}

		public double getDoseFromAmount(double amount)
		{
			this.init();
			// Mask pictures always report a dose of 1, whatever the amount.
			if (this.routePicture == FocusPictureType.Mask)
			{
				return 1;
			}
			else if (this.hasFixedDose)
			{
				// Fixed dose: dose = concentration × amount, e.g. 0.5 × 3 doses = 1.5.
				return this.concentrationValue.value * amount;
			}
			else
			{
				// The amount takes the default amount's unit and gets the inverse of init's
				// operation, so the result lands in the dose unit.
				var daState = new NetCommonLib.UnitValue(amount, this.defaultAmount.unit);

				if (this.multiplyDefValWithConcentration)
				{
					return daState.div(this.concentrationValue).convertTo(this.defaultValue.unit).value;
				}
				else
				{
					return daState.mul(this.concentrationValue).convertTo(this.defaultValue.unit).value;
				}
			}
		}

		public double getAmountFromDose(double dose)
		{
			this.init();

			// A concentration of zero or less leaves the value unchanged, so dose and amount are
			// then the same number.
			if (this.concentrationValue.value > 0)
			{
				if (this.hasFixedDose)
				{
					// Fixed dose: 1.5 / 0.5 gives 3 doses, the inverse of getDoseFromAmount.
					return dose / this.concentrationValue.value;
				}
				else
				{
					// The dose takes the default value's unit and gets the same operation that
					// init used for the default amount.
					var daState = new NetCommonLib.UnitValue(dose, this.defaultValue.unit);

					if (this.multiplyDefValWithConcentration)
					{
						return daState.mul(this.concentrationValue).convertTo(this.defaultAmount.unit).value;
					}
					else
					{
						return daState.div(this.concentrationValue).convertTo(this.defaultAmount.unit).value;
					}
				}
			}
			else
			{
				return dose;
			}
		}

		public NetCommonLib.UnitValue GetWeightRateFromVolRate(NetCommonLib.UnitValue volRate)
		{
			this.init();
			return volRate.mul(this.concentrationValue);
		}

		public NetCommonLib.UnitValue GetVolRateFromWeightRate(NetCommonLib.UnitValue weightRate)
		{
			this.init();
			return weightRate.div(this.concentrationValue);
		}

		public FocusPictureType getRoutePicture()
		{
			this.init();
			return this.routePicture;
		}

		public string getRF_ID()
		{
			this.init();
			return this.RF_ID;
		}

		public override string ToString()
		{
			this.init();

			if (this.concentrationValue.value == 0)
			{
				return "Unspecified";
			}
			else
			{
				return DrugSupportMethods.DefaultDoseToString(this.concentrationValue);
			}
		}

		/// <summary>
		/// Counts every character from the first one that is not '0' to the end, skipping '.', and
		/// reports whether a point was seen; "0.0250" gives 3 with the point found.
		/// </summary>
		private int countSignificantDigits(string s, out bool decimalPointFound)
		{
			decimalPointFound = false;

			bool leadingZeroes = false;

			int sigdigits = 0;

			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] == '.')
				{
					decimalPointFound = true;
					continue;
				}

				if (s[i] != '0')
				{
					leadingZeroes = true;
				}

				if (leadingZeroes)
				{
					sigdigits++;
				}
			}

			return sigdigits;
		}

		/// <summary>
		/// Rounds by scaling to the leading digit: 12345 with 2 digits has floor(Log10) 4 and scale
		/// 10^(4-2+1) = 1000, Math.Round(12.345) = 12, result 12000. Negatives are rounded as their
		/// magnitude, and zero returns unchanged.
		/// </summary>
		public static double roundToSignificantDigits(double value, int sigdigits)
		{
			if (value == 0d)
			{
				return value;
			}

			bool bneg = (value < 0d);
			if (bneg)
			{
				value = -value;
			}
			double log10 = System.Math.Log10(value);

			double scale = System.Math.Pow(10d, System.Math.Floor(log10) - sigdigits + 1);

			value = System.Math.Round(value / scale) * scale;

			if (bneg)
			{
				value = -value;
			}


			return value;
		}

		public string getConcentrationUnitName()
		{
			this.init();
			return this.concentrationValue.unit.ToString();
		}

		public string getDoseUnitName()
		{
			this.init();
			return this.defaultValue.unit.ToString();
		}

		/// <summary>
		/// Returns an empty string for fewer than two unit elements; otherwise it joins every
		/// element except the last, so elements a, b, c give a unit of a and b.
		/// </summary>
		public string getCapTotalUnitName()
		{
			this.init();

			int noOfUnits = this.defaultValue.unit.elements.GetLength(0);
			if (noOfUnits < 2)
			{
				return "";
			}

			var pgL_U = new NetCommonLib.Unit(this.defaultValue.unit.elements[0]);
			for (int i = 1; i < noOfUnits - 1; i++)
			{
				pgL_U.addElement(this.defaultValue.unit.elements[i]);
			}

			return pgL_U.ToString();
		}

		public bool amountIsVolume()
		{
			this.init();
			return !this.hasFixedDose && this.defaultAmount.unit.unitIsVolume();
		}

		public bool doseIsWeight()
		{
			this.init();
			return this.defaultValue.unit.unitIsWeight();
		}

		public bool doseIsUnit()
		{
			this.init();
			return this.defaultValue.unit.unitIsUnit();
		}

		public bool doseIsMol()
		{
			this.init();
			return this.defaultValue.unit.unitIsMol();
		}

		public bool HasFixedDose
		{
			get
			{
				this.init();
				return this.hasFixedDose;
			}
		}

		public string getAmountUnitName()
		{
			this.init();

			if (this.hasFixedDose)
			{
				return Translator.drugStringTranslate("Doses");
			}
			else
			{
				return this.defaultAmount.unit.ToString();
			}
		}

		public double getAmountIncrement()
		{
			this.init();
			return this.amountIncrement;
		}

		public double getDoseIncrement()
		{
			this.init();
			return this.doseIncrement;
		}

		public int getDoseDecimals()
		{
			this.init();
			return this.doseDecimals;
		}

		public int getAmountDecimals()
		{
			this.init();
			return this.amountDecimals;
		}

		/// <summary>
		/// Maps legacy picture types onto current ones, with all four nasal catheter variants going
		/// to NasalMedicine; any other picture passes through.
		/// </summary>
		private FocusPictureType mapPicture(NetCommonLib.FocusPictureType picture)
		{
			switch (picture)
			{
				case NetCommonLib.FocusPictureType.DrinkMedicine:
					return FocusPictureType.OralLiquid;

				case NetCommonLib.FocusPictureType.NasalCathAdult:
				case NetCommonLib.FocusPictureType.NasalCathInfant:
				case NetCommonLib.FocusPictureType.NasalCathNeonat:
				case NetCommonLib.FocusPictureType.NasalCathPeds:
					return FocusPictureType.NasalMedicine;

				case NetCommonLib.FocusPictureType.NasalSprayLegacy:
					return FocusPictureType.NasalSpray;

				default:
					return picture;
			}
		}

		/// <summary>
		/// Makes init's multiply-or-divide choice from the volume test alone, with no Mask check.
		/// Returns true only when the result is a volume already in the unit built below, detected
		/// by converting to it and finding the value unchanged.
		/// </summary>
		private bool isAmountVolumeML(NetRpcLib.DrugAdminInfo dInfo)
		{
			UnitValue uvResult;
			UnitValue defaultValue = dInfo.defaultValue;

			if (defaultValue.unit.unitIsVolume())
			{
				uvResult = defaultValue.mul(dInfo.concentrationValue);
			}
			else
			{
				uvResult = defaultValue.div(dInfo.concentrationValue);
			}


			if (uvResult.unit.unitIsVolume())
			{
				var dRaw = uvResult.value;

				var elUdmso = new NetCommonLib.UnitElement(UnitTypeEnum.Length, UnitPrefix.c, 1);  // The oddball of the form factors
				NetCommonLib.Unit UdmsoU = new NetCommonLib.Unit(elUdmso);

				if (uvResult.unit.compatibleWith(UdmsoU))
				{
					var converted = uvResult.convertTo(UdmsoU);
					if (converted.value == dRaw)
					{
						return true;
					}
				}
			}

			return false;
		}

		// Method fills in default values for drugs which don't have it defined 
		private void fixAdminInfo(NetRpcLib.DrugAdminInfo dInfo)
		{
			dInfo.picture = this.mapPicture(dInfo.picture);

			if (dInfo.picture == FocusPictureType.None)
			{
				dInfo.picture = FocusPictureType.Vial;
				ClientWarningManager.get().reportTrace("Picture missing for drug " + dInfo.drugId);
			}

			// Display decimals are cleared only when the concentration is zero and these cases
			// match, a narrower set than init's fixed-dose test since topical also needs the
			// TopicalCream picture.
			if (dInfo.displayDecimals > 0 && dInfo.concentrationValue.value == 0)
			{
				if ((dInfo.adminType == AdminType.AdminTypeTopical && dInfo.picture == FocusPictureType.TopicalCream) ||
					(dInfo.adminType == AdminType.AdminTypeVaccin) ||
					(dInfo.adminType == AdminType.AdminTypeInhaled) ||
					(dInfo.adminType == AdminType.AdminTypeDosed) ||
					(dInfo.picture == FocusPictureType.OralMedicine))
				{
					dInfo.displayDecimals = 0;
				}
				return;
			}
		}

		int indexKey;
		UnitValue defaultValue;
		UnitValue maxValue;
		UnitValue concentrationValue;
		UnitValue defaultAmount;
		AdminType route;
		FocusPictureType routePicture;

		/// <summary>
		///  Number of decimals to show in amount
		/// </summary>
		int amountDecimals;

		/// <summary>
		///  Number of decimals to show in defaultValue amount
		/// </summary>
		int doseDecimals;

		/// <summary>
		/// Stepping for the amount setter
		/// </summary>
		double amountIncrement;

		/// <summary>
		/// Stepping for the dose setter
		/// </summary>
		double doseIncrement;
		Drug drug;

		bool hasFixedDose;

		/// <summary>
		/// Set to true if the amount is the default value multiplied with the concentration.
		/// </summary>
		bool multiplyDefValWithConcentration;

		bool inited;

		NetRpcLib.DrugAdminInfo dInfo;
	}
}
