/*
 * Small static helpers that reach into native object layouts at fixed byte offsets. They cover
 * iterator checks and comparisons, bulk moves and fills of 4-byte pointer slots, bounded
 * wide-string copy and length routines, and window calls made through the handle stored in a
 * window object. They also read fields of media, patient, folder, journal and selection objects:
 * some accessors load a value at an offset, others return the address of an embedded member, so
 * the owning object must outlive the result. Three lock helpers each pair a constructor with a
 * release. Each constructor first shuts out other clients, then tries the shared critical section
 * without waiting, and its release undoes both steps.
 */
#pragma warning disable 436
#pragma warning disable 109
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


internal unsafe partial class Module1 
{
	/// <summary>
	/// Compares the positions of two iterators after checking they are compatible. The first word
	/// of an iterator must be nonzero and equal in both; otherwise the invalid-parameter handler
	/// runs. The result compares the second word, so equal positions give false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool hae(std.lk* a, std.lk* _Right)
	{
		uint container;
		int hasContainer;
		container = (uint)(*(int*)a);
		if (container == 0U)
		{
			hasContainer = 0;
		}
		else
		{
			hasContainer = 1;
		}
		if (hasContainer == 0 || ((int)container == *(int*)_Right ? 1 : 0) == 0)
		{
			_invalid_parameter_noinfo();
		}
		return *(int*)((int)a + 4) != *(int*)((int)_Right + 4);
	}

	internal static void hah(std.ol* a, Formatter.PostIn.State* _Ptr, Formatter.PostIn.State* _Val)
	{
		haw(_Ptr, _Val);
	}

	/// <summary>
	/// Returns a fixed element-count limit; the argument is not read.
	/// </summary>
	internal static uint haj(std.nk* a)
	{
		return 71582788U;
	}

	internal static Formatter.PostIn.State* ham(std.pp* a)
	{
		return haa((std.lk*)a);
	}

	internal static uint hao(std.ol* a)
	{
		return 71582788U;
	}

	/// <summary>
	/// Advances the iterator in place through haq and returns the same pointer, so calls can be
	/// chained.
	/// </summary>
	internal static std.pp* hap(std.pp* a, int _Off)
	{
		haq((std.lk*)a, _Off);
		return a;
	}

	internal static void har(Formatter.PostIn.State* _Left, Formatter.PostIn.State* _Right)
	{
		hay(_Left, _Right);
	}

	/// <summary>
	/// Moves a range of 4-byte slots. For example, first=0x1000 and last=0x100C give count 3 and
	/// byteCount 12; 12 bytes are moved, and the return value is _Dest+12, just past the last slot
	/// written. memmove_s copes with overlapping ranges, and an empty range writes nothing but
	/// still returns _Dest.
	/// </summary>
	internal static Formatter.PostIn.State** has(Formatter.PostIn.State** _First, Formatter.PostIn.State** _Last, Formatter.PostIn.State** _Dest, std.qn* _Al)
	{
		int byteCount;
		uint count;
		count = (uint)((long)_Last - (long)_First >> 2);
		byteCount = (int)count * 4;
		int end;
		end = byteCount + (int)_Dest;
		if (count > 0U)
		{
			memmove_s((void*)_Dest, (uint)byteCount, (void*)_First, (uint)byteCount);
		}
		return (Formatter.PostIn.State**)end;
	}

	/// <summary>
	/// Writes the 4-byte value at _Val into _Count consecutive slots from _First. A zero count
	/// writes nothing. The same loop appears in hbc, hbd and both hbf overloads.
	/// </summary>
	internal static void hat(Formatter.PostIn.State** _First, uint _Count, Formatter.PostIn.State** _Val, std.qn* _Al)
	{
		Formatter.PostIn.State** current;
		uint remaining;
		remaining = _Count;
		current = _First;
		if (0U < _Count)
		{
			do
			{
				*(int*)current = *(int*)_Val;
				remaining = remaining - 1U;
				current = current + 1;
			}
			while (remaining > 0U);
		}
	}

	/// <summary>
	/// Does nothing for these slots; there is nothing to destroy.
	/// </summary>
	internal static void hau(Formatter.PostIn.State** _First, Formatter.PostIn.State** _Last, std.qn* _Al)
	{
	}

	internal static Formatter.PostIn.State** haz(Formatter.PostIn.State*** _It)
	{
		return *_It;
	}

	/// <summary>
	/// Returns an empty tag value, used only to pick an overload.
	/// </summary>
	internal static std._Scalar_ptr_iterator_tag hba(Formatter.PostIn.State*** first, Formatter.PostIn.State*** second)
	{
		return default(std._Scalar_ptr_iterator_tag);
	}

	/// <summary>
	/// Same move as has, with extra tag parameters that only select this overload:
	/// (last-first)&gt;&gt;2 slots, returning the end of the destination range.
	/// </summary>
	internal static Formatter.PostIn.State** hbb(Formatter.PostIn.State** _First, Formatter.PostIn.State** _Last, Formatter.PostIn.State** _Dest, std.qn* _Unnamed_parameter3, std._Scalar_ptr_iterator_tag _Unnamed_parameter4, std._Range_checked_iterator_tag _Unnamed_parameter5)
	{
		int byteCount;
		uint count;
		count = (uint)((long)_Last - (long)_First >> 2);
		byteCount = (int)count * 4;
		int end;
		end = byteCount + (int)_Dest;
		if (count > 0U)
		{
			memmove_s((void*)_Dest, (uint)byteCount, (void*)_First, (uint)byteCount);
		}
		return (Formatter.PostIn.State**)end;
	}

	internal static void hbc(Formatter.PostIn.State** _First, uint _Count, Formatter.PostIn.State** _Val, std.qn* _Unnamed_parameter3, std._Scalar_ptr_iterator_tag _Unnamed_parameter4, std._Range_checked_iterator_tag _Unnamed_parameter5)
	{
		Formatter.PostIn.State** current;
		uint remaining;
		remaining = _Count;
		current = _First;
		if (0U < _Count)
		{
			do
			{
				*(int*)current = *(int*)_Val;
				remaining = remaining - 1U;
				current = current + 1;
			}
			while (remaining > 0U);
		}
	}

	internal static void hau(Formatter.PostIn.State** _First, Formatter.PostIn.State** _Last, std.qn* _Al, std._Scalar_ptr_iterator_tag _Unnamed_parameter3)
	{
	}

	internal static Formatter.PostIn.State** haz(Formatter.PostIn.State*** _It, std._Unchanged_checked_iterator_base_type_tag _Unnamed_parameter1)
	{
		return *_It;
	}

	internal static void hbd(Formatter.PostIn.State** _First, uint _Count, Formatter.PostIn.State** _Val)
	{
		Formatter.PostIn.State** current;
		uint remaining;
		remaining = _Count;
		current = _First;
		if (0U < _Count)
		{
			do
			{
				*(int*)current = *(int*)_Val;
				remaining = remaining - 1U;
				current = current + 1;
			}
			while (remaining > 0U);
		}
	}

	internal static std.random_access_iterator_tag* hbe(std.random_access_iterator_tag* a, Formatter.PostIn.State*** _Unnamed_parameter2)
	{
		return a;
	}

	internal static void hbf(Formatter.PostIn.State** _First, uint _Count, Formatter.PostIn.State** _Val, std.random_access_iterator_tag _Unnamed_parameter3, std._Range_checked_iterator_tag _Unnamed_parameter4)
	{
		Formatter.PostIn.State** current;
		uint remaining;
		remaining = _Count;
		current = _First;
		if (0U < _Count)
		{
			do
			{
				*(int*)current = *(int*)_Val;
				remaining = remaining - 1U;
				current = current + 1;
			}
			while (remaining > 0U);
		}
	}

	/// <summary>
	/// Unlike the other fill loops, this one advances _First and _Count directly, with no local
	/// copies.
	/// </summary>
	internal static void hbf(Formatter.PostIn.State** _First, uint _Count, Formatter.PostIn.State** _Val, std._Range_checked_iterator_tag _Unnamed_parameter3)
	{
		if (0U < _Count)
		{
			do
			{
				*(int*)_First = *(int*)_Val;
				_Count = _Count - 1U;
				_First = _First + 1;
			}
			while (_Count > 0U);
		}
	}

	internal static int SendMessage(HWND__* hWnd, uint Msg, uint wParam, int lParam)
	{
		return SendMessageA(hWnd, Msg, wParam, lParam);
	}

	/// <summary>
	/// Passes the pointer to _time64, which returns the current time and also stores it there when
	/// the pointer is not null.
	/// </summary>
	internal static long hbg(long* _Time)
	{
		return _time64(_Time);
	}

	/// <summary>
	/// Writes the four edges in the order l, t, r, b at offsets 0, 4, 8 and 12, then returns the
	/// same rectangle.
	/// </summary>
	internal static CRect* hcn(CRect* a, int l, int t, int r, int b)
	{
		*(int*)a = l;
		*(int*)((int)a + 4) = t;
		*(int*)((int)a + 8) = r;
		*(int*)((int)a + 12) = b;
		return a;
	}

	internal static void hco(CObject* a, CArchive* ar)
	{
	}

	/// <summary>
	/// hcp and hcq pair delete with new; memory from hcq must be released through hcp.
	/// </summary>
	internal static void hcp(void* p)
	{
		delete(p);
	}

	internal static void* hcq(uint nSize)
	{
		return @new(nSize);
	}

	internal static void hcr(CObject* a)
	{
	}

	internal static void hcs(CObject* a, CDumpContext* dc)
	{
	}

	/// <summary>
	/// Posts the message to the window handle stored at offset 32 of the window object and returns
	/// at once, without waiting for it to be handled. hcu, hcw and hcx use the same handle field.
	/// </summary>
	internal static int hct(CWnd* a, uint message, uint wParam, int lParam)
	{
		return PostMessageA(*(HWND__**)((int)a + 32), message, wParam, lParam);
	}

	internal static void hcu(CWnd* a)
	{
		UpdateWindow(*(HWND__**)((int)a + 32));
	}

	internal static void hcv(CWnd* a, CDataExchange* pDX)
	{
	}

	/// <summary>
	/// hcw disables the window (flag 0) and hcx enables it (flag 1).
	/// </summary>
	internal static void hcw(CWnd* a)
	{
		EnableWindow(*(HWND__**)((int)a + 32), 0);
	}

	internal static void hcx(CWnd* a)
	{
		EnableWindow(*(HWND__**)((int)a + 32), 1);
	}

	/// <summary>
	/// True when both iterators carry the same first word; positions are not compared.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool hcy(std._Iterator_base_secure* a, std._Iterator_base_secure* _Other)
	{
		return *(int*)a == *(int*)_Other;
	}

	/// <summary>
	/// True when the iterator's first word is nonzero.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool hcz(std._Iterator_base_secure* a)
	{
		int hasContainer;
		if (*(int*)a == 0)
		{
			hasContainer = 0;
		}
		else
		{
			hasContainer = 1;
		}
		return hasContainer != 0;
	}

	internal static NetParamLib.VariantData* hgm(NetParamLib.Parameter* a)
	{
		return *(NetParamLib.VariantData**)((int)a + 76);
	}

	internal static int hgp(CMediaAction* a)
	{
		return *(int*)((int)a + 88);
	}

	internal static int hgq(CMediaAction* a)
	{
		return *(int*)((int)a + 64);
	}

	/// <summary>
	/// Reads an 8-byte value. The neighbouring accessors read 4-byte values or a single byte.
	/// </summary>
	internal static long hgr(CMediaAction* a)
	{
		return *(long*)((int)a + 72);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool hgs(CMediaAction* a)
	{
		return *(byte*)((int)a + 80) != 0;
	}

	internal static int hgt(CMediaAction* a)
	{
		return *(int*)((int)a + 84);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool hgx(ModeManager* a)
	{
		return *(byte*)((int)a + 1) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool hgy(ModeManager* a)
	{
		// True only when the int at offset 8 equals exactly 1.
		return *(int*)((int)a + 8) == 1;
	}

	/// <summary>
	/// hhc, hhd and hhe load pointers stored in the manager. A result may be null if that slot is
	/// empty.
	/// </summary>
	internal static APunctureModel* hhc(PatientJournalManager* a)
	{
		return *(APunctureModel**)((int)a + 8392);
	}

	internal static VenousBloodSampleModel* hhd(PatientJournalManager* a)
	{
		return *(VenousBloodSampleModel**)((int)a + 8396);
	}

	internal static LumbarPunctureModel* hhe(PatientJournalManager* a)
	{
		return *(LumbarPunctureModel**)((int)a + 8404);
	}

	[SpecialName]
	internal static DrugLocation* hhj(DrugLocation* a, DrugLocation* rhs)
	{
		*(int*)a = *(int*)rhs;
		return a;
	}

	/// <summary>
	/// hhp, hhq and hhr pass the int at offset 4 of the reference, together with the id and
	/// location, to oaw, oax or oay, and return that result unchanged.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool hhp(SmartPropertyModelBaseRef* a, std.cr* id, std.cr* location)
	{
		return oaw(*(int*)((int)a + 4), id, location);
	}

	internal static int hhq(SmartPropertyModelBaseRef* a, std.cr* id, std.cr* location)
	{
		return oax(*(int*)((int)a + 4), id, location);
	}

	internal static double hhr(SmartPropertyModelBaseRef* a, std.cr* id, std.cr* location)
	{
		return oay(*(int*)((int)a + 4), id, location);
	}

	/// <summary>
	/// Gives the target a fresh counter rather than sharing one. The call allocates 8 bytes and
	/// sets an int 0 and a byte 1, as hhz does. If the allocation yields null, the target stores
	/// null. The finally block frees the memory only if an exception stops construction.
	/// </summary>
	[SpecialName]
	internal static HandleValue* hhy(HandleValue* a, HandleValue* b)
	{
		HandleValue.Counter* memory = (HandleValue.Counter*)@new(8);
		bool constructed = false;
		HandleValue.Counter* counter;
		try
		{
			if (memory != null)
			{
				*(int*)memory = 0;
				*(sbyte*)((int)memory + 4) = 1;
				counter = memory;
				constructed = true;
			}
			else
			{
				counter = null;
				constructed = true;
			}
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)memory);
			}
		}
		*(HandleValue.Counter**)a = counter;
		return a;
	}

	internal static HandleValue.Counter* hhz(HandleValue.Counter* a)
	{
		*(int*)a = 0;
		*(sbyte*)((int)a + 4) = 1;
		return a;
	}

	/// <summary>
	/// hic and hid return addresses inside the selection manager, not loaded pointers. The results
	/// stay valid only while the manager lives.
	/// </summary>
	internal static EcgAction* hic(SimManECGSelectionManager* a)
	{
		return (EcgAction*)((int)a + 21712);
	}

	internal static EcgAction* hid(SimManECGSelectionManager* a)
	{
		return (EcgAction*)((int)a + 21840);
	}

	internal static CZipString* hig(CZipString* a)
	{
		nvy((std.cr*)a);
		return a;
	}

	internal static void hih(CZipString* a)
	{
		nvz((std.cr*)a);
	}

	internal static CZipString* hii(CZipString* a, CZipString* b)
	{
		nwi((std.cr*)a, (std.cr*)b);
		return a;
	}

	[SpecialName]
	internal static Unit* hin(Unit* a, Unit* u)
	{
		hmx((std.abz*)a, (std.abz*)u);
		return a;
	}

	internal static void hip(std.yn* a)
	{
		hio((Unit*)((int)a + 8));
	}

	/// <summary>
	/// The double is copied first; the member at offset 8 is then assigned through hmx.
	/// </summary>
	[SpecialName]
	internal static UnitValue* hiq(UnitValue* a, UnitValue* u)
	{
		*(double*)a = *(double*)u;
		Unit* unit = (Unit*)((int)a + 8);
		hmx((std.abz*)unit, (std.abz*)((int)u + 8));
		return a;
	}

	internal static void his(UnitValue* a)
	{
		hio((Unit*)((int)a + 8));
	}

	/// <summary>
	/// Each FolderManager accessor returns the address of a member embedded at a fixed offset. hiu
	/// returns the manager's own address, the member at offset 0. Callers can change the member
	/// through the result.
	/// </summary>
	internal static std.cr* hit(FolderManager* a)
	{
		return (std.cr*)((int)a + 840);
	}

	internal static std.cr* hiu(FolderManager* a)
	{
		return (std.cr*)a;
	}

	internal static std.cr* hiv(FolderManager* a)
	{
		return (std.cr*)((int)a + 28);
	}

	internal static std.cr* hiw(FolderManager* a)
	{
		return (std.cr*)((int)a + 140);
	}

	internal static std.cr* hix(FolderManager* a)
	{
		return (std.cr*)((int)a + 168);
	}

	internal static std.cr* hiy(FolderManager* a)
	{
		return (std.cr*)((int)a + 224);
	}

	internal static std.cr* hiz(FolderManager* a)
	{
		return (std.cr*)((int)a + 252);
	}

	internal static std.cr* hja(FolderManager* a)
	{
		return (std.cr*)((int)a + 56);
	}

	internal static std.cr* hjb(FolderManager* a)
	{
		return (std.cr*)((int)a + 84);
	}

	internal static std.cr* hjc(FolderManager* a)
	{
		return (std.cr*)((int)a + 112);
	}

	internal static std.cr* hjd(FolderManager* a)
	{
		return (std.cr*)((int)a + 336);
	}

	internal static std.cr* hje(FolderManager* a)
	{
		return (std.cr*)((int)a + 308);
	}

	internal static std.cr* hjf(FolderManager* a)
	{
		return (std.cr*)((int)a + 364);
	}

	internal static std.cr* hjg(FolderManager* a)
	{
		return (std.cr*)((int)a + 420);
	}

	internal static std.cr* hjh(FolderManager* a)
	{
		return (std.cr*)((int)a + 448);
	}

	internal static std.cr* hji(FolderManager* a)
	{
		return (std.cr*)((int)a + 476);
	}

	internal static std.cr* hjj(FolderManager* a)
	{
		return (std.cr*)((int)a + 504);
	}

	internal static std.cr* hjk(FolderManager* a)
	{
		return (std.cr*)((int)a + 588);
	}

	internal static std.cr* hjl(FolderManager* a)
	{
		return (std.cr*)((int)a + 616);
	}

	[SpecialName]
	internal static std.yo* hjm(std.yo* a, std.yo* b)
	{
		hnb((std.wq*)a, (std.wq*)b);
		return a;
	}

	[SpecialName]
	internal static License.PackageSet* hjo(License.PackageSet* a, License.PackageSet* ids)
	{
		hnj((std.wi*)a, (std.wi*)ids);
		return a;
	}

	[SpecialName]
	internal static std.yq* hjq(std.yq* a, std.yq* b)
	{
		hnj((std.wi*)a, (std.wi*)b);
		return a;
	}

	internal static std.cr* hjr(Scripting.Patient* a)
	{
		return (std.cr*)((int)a + 156);
	}

	internal static std.dt* hjs(Scripting.Patient* a)
	{
		return (std.dt*)((int)a + 184);
	}

	internal static std.dt* hju(Scripting.Patient* a)
	{
		return (std.dt*)((int)a + 240);
	}

	internal static std.cr* hjv(Scripting.Patient* a)
	{
		return (std.cr*)((int)a + 572);
	}

	internal static std.dt* hjw(Scripting.Patient* a)
	{
		return (std.dt*)((int)a + 268);
	}

	internal static std.dt* hjx(Scripting.Patient* a)
	{
		return (std.dt*)((int)a + 408);
	}

	internal static std.dt* hjy(Scripting.Patient* a)
	{
		return (std.dt*)((int)a + 324);
	}

	internal static std.dt* hjz(Scripting.Patient* a)
	{
		return (std.dt*)((int)a + 352);
	}

	internal static std.cr* hka(Scripting.Patient* a)
	{
		return (std.cr*)((int)a + 464);
	}

	/// <summary>
	/// Reads one byte at offset 600; any nonzero value counts as true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool hkb(Scripting.Patient* a)
	{
		return *(byte*)((int)a + 600) != 0;
	}

	/// <summary>
	/// Builds an iterator at the first element of the collection at offset 56. The result is zeroed
	/// first, then checked that first is not past last before being filled with the container word
	/// and the first pointer. hke does the same with the last pointer.
	/// </summary>
	internal static std.ys* hkd(PatientHandler* a, std.ys* _Result)
	{
		Scripting.Patient* first = *(Scripting.Patient**)((int)a + 56 + 12);
		*(int*)_Result = 0;
		if (!((uint)first <= (uint)(*(int*)((int)a + 56 + 16))))
		{
			_invalid_parameter_noinfo();
		}
		*(int*)_Result = *(int*)((int)a + 56);
		*(int*)((int)_Result + 4) = (int)first;
		return _Result;
	}

	internal static std.ys* hke(PatientHandler* a, std.ys* _Result)
	{
		Scripting.Patient* last = *(Scripting.Patient**)((int)a + 56 + 16);
		*(int*)_Result = 0;
		if (!((uint)(*(int*)((int)a + 56 + 12)) <= (uint)last))
		{
			_invalid_parameter_noinfo();
		}
		*(int*)_Result = *(int*)((int)a + 56);
		*(int*)((int)_Result + 4) = (int)last;
		return _Result;
	}

	internal static void hkf(Uri* a)
	{
		nvz((std.cr*)a);
	}

	/// <summary>
	/// Stores the dataset handle value in the first word, then fills the member at offset 4 from
	/// the event text through nvy.
	/// </summary>
	internal static NetRpcLib.Wcf.Server.PendingParameters* hkg(NetRpcLib.Wcf.Server.PendingParameters* a, NetCommonLib.EventRegistrationDataSet dataset, sbyte* @event)
	{
		*(int*)a = (int)dataset;
		nvy((std.cr*)((int)a + 4), @event);
		return a;
	}

	/// <summary>
	/// Current time plus the 8-byte value stored at offset 7192.
	/// </summary>
	internal static long hkh(MasterManager* a)
	{
		return _time64(null) + *(long*)((int)a + 7192);
	}

	/// <summary>
	/// Bounded wide-string copy that leaves a terminated result whenever the size is accepted. A
	/// cchDest of 0 or above 2147483647 returns a negative code and writes nothing. With cchDest 4
	/// and source "ab", it copies two characters, writes the terminator at index 2 and returns 0.
	/// </summary>
	internal static int StringCchCopyW(char* pszDest, uint cchDest, char* pszSrc)
	{
		int result = 0;
		if (cchDest == 0U || cchDest > 2147483647U)
		{
			result = -2147024809;
		}
		if (result >= 0)
		{
			uint remaining = cchDest;
			while (remaining != 0U)
			{
				if (cchDest - remaining == 2147483646U)
				{
					break;
				}
				char current = *pszSrc;
				if (current == '\0')
				{
					break;
				}
				*pszDest = current;
				pszDest = pszDest + 1;
				pszSrc = pszSrc + 1;
				remaining = remaining - 1U;
			}
			// The buffer filled before a terminator was found. With cchDest 4 and source "abcdef",
			// a-b-c-d are copied; the step back puts the terminator over 'd', giving "abc", and a
			// different negative code marks the truncation.
			if (remaining == 0U)
			{
				pszDest = pszDest - 1;
				result = -2147024774;
			}
			*pszDest = '\0';
		}
		return result;
	}

	/// <summary>
	/// Counts characters before the terminator, scanning at most cchMax. For "abc" with cchMax 10
	/// the loop stops at 7 remaining, so the length is 3. With cchMax 3 the count reaches 0 before
	/// a terminator is seen, so the call fails and reports length 0: the terminator must fit within
	/// cchMax.
	/// </summary>
	internal static int hki(char* psz, uint cchMax, uint* pcchLength)
	{
		int result = 0;
		uint maxLength = cchMax;
		while (cchMax != 0U && *psz != '\0')
		{
			psz = psz + 1;
			cchMax = cchMax - 1U;
		}
		if (cchMax == 0U)
		{
			result = -2147024809;
		}
		if (pcchLength != null)
		{
			if (result >= 0)
			{
				*(int*)pcchLength = (int)(maxLength - cchMax);
			}
			else
			{
				*(int*)pcchLength = 0;
			}
		}
		return result;
	}

	/// <summary>
	/// Checks that cchDest is between 1 and cchMax. When pcchDestLength is not null and the size is
	/// accepted, it measures the existing text with hki and returns hki's code. With a null length
	/// pointer it only validates.
	/// </summary>
	internal static int hkj(char* pszDest, uint cchDest, uint* pcchDestLength, uint cchMax)
	{
		int result = 0;
		if (cchDest == 0U || cchDest > cchMax)
		{
			result = -2147024809;
		}
		if (pcchDestLength != null)
		{
			if (result >= 0)
			{
				result = hki(pszDest, cchDest, pcchDestLength);
			}
			else
			{
				*(int*)pcchDestLength = 0;
			}
		}
		return result;
	}

	/// <summary>
	/// Appends at most cchToCopy characters, stopping at the source terminator or when the
	/// destination fills. With cchDest 3, "hello" and cchToCopy 10: h-e-l are copied, the step back
	/// leaves "he", copied becomes 2, and the truncation code is returned. With cchToCopy 2 the
	/// result is "he" and 0.
	/// </summary>
	internal static int hkk(char* pszDest, uint cchDest, uint* pcchNewDestLength, char* pszSrc, uint cchToCopy)
	{
		uint copied;
		int result = 0;
		copied = 0U;
		while (cchDest != 0U && cchToCopy != 0U && *pszSrc != '\0')
		{
			*pszDest = *pszSrc;
			pszDest = pszDest + 1;
			pszSrc = pszSrc + 1;
			cchDest = cchDest - 1U;
			cchToCopy = cchToCopy - 1U;
			copied = copied + 1U;
		}
		if (cchDest == 0U)
		{
			pszDest = pszDest - 1;
			copied = copied - 1U;
			result = -2147024774;
		}
		*pszDest = '\0';
		if (pcchNewDestLength != null)
		{
			*(int*)pcchNewDestLength = (int)copied;
		}
		return result;
	}

	[SpecialName]
	internal static ggcl.dummy_property_accessor* hkn(ggcl.dummy_property_accessor* a, ggcl.dummy_property_accessor* x)
	{
		*(int*)a = *(int*)x;
		return a;
	}

	/// <summary>
	/// Returns the target unchanged; this assignment has nothing to copy.
	/// </summary>
	[SpecialName]
	internal static ggcl.null_visitor* hko(ggcl.null_visitor* a, ggcl.null_visitor* x)
	{
		return a;
	}

	/// <summary>
	/// A zero source gives a null expression; otherwise obx builds the expression from the source
	/// value.
	/// </summary>
	[SpecialName]
	internal static Aid.Edge* hkp(Aid.Edge* a, Aid.Edge* e)
	{
		Aid.Expression* expression;
		uint source = (uint)(*(int*)e);
		if (source != 0U)
		{
			expression = obx(source);
		}
		else
		{
			expression = null;
		}
		*(Aid.Expression**)a = expression;
		return a;
	}

	internal static RFIDManager.PendingRFID* hkq(RFIDManager* a)
	{
		return *(RFIDManager.PendingRFID**)((int)a + 8552);
	}

	/// <summary>
	/// hkv, hkw and hlb release through the common exception base (nwe).
	/// </summary>
	internal static void hkv(utf8.exception* a)
	{
		nwe((std.exception*)a);
	}

	internal static void hkw(utf8.invalid_code_point* a)
	{
		nwe((std.exception*)a);
	}

	internal static void hlb(utf8.invalid_utf8* a)
	{
		nwe((std.exception*)a);
	}

	internal static std.cr* hlf(Conf.LocationManager* a)
	{
		return (std.cr*)((int)a + 84);
	}

	/// <summary>
	/// Shuts out other clients, then tries the shared critical section at nzg()+22984 without
	/// waiting. Failure does not throw: it is stored in the byte at offset 4 and traced with the
	/// function name. Callers check hlj and must still call hli, which lifts the client lock in
	/// every case.
	/// </summary>
	internal static NetRpcLib.Wcf.Server.IgnoreAtStartLock* hlh(NetRpcLib.Wcf.Server.IgnoreAtStartLock* a, string function)
	{
		*(int*)a = (int)nzg() + 22984;
		NetRpcLib.Wcf.Server.LanviviaManikinService.sGet().LockOtherClientsOut();
		int entered;
		if (TryEnterCriticalSection(*(int*)a) == 0)
		{
			entered = 0;
		}
		else
		{
			entered = 1;
		}
		byte locked;
		locked = (byte)entered;
		*(byte*)((int)a + 4) = locked;
		if (locked == 0)
		{
			NetDataLib.ClientWarningManager.@get().reportTrace("IgnoreAtStartLock " + function);
		}
		return a;
	}

	internal static void hli(NetRpcLib.Wcf.Server.IgnoreAtStartLock* a)
	{
		// The section is left only if it was entered; leaving one not held by this thread would
		// break its ownership.
		if (*(byte*)((int)a + 4) != 0)
		{
			LeaveCriticalSection(*(int*)a);
		}
		NetRpcLib.Wcf.Server.LanviviaManikinService.sGet().RemoveLockOtherClients();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool hlj(NetRpcLib.Wcf.Server.IgnoreAtStartLock* a)
	{
		return *(byte*)((int)a + 4) != 0;
	}

	/// <summary>
	/// If the section is busy, the client lock is lifted before throwing, because a constructor
	/// that throws never reaches hll. The fault carries the retry exception. hll can leave the
	/// section without checking, since construction succeeds only after entering it.
	/// </summary>
	internal static NetRpcLib.Wcf.Server.ThrowBusyAtStartLock* hlk(NetRpcLib.Wcf.Server.ThrowBusyAtStartLock* a, string function)
	{
		*(int*)a = (int)nzg() + 22984;
		NetRpcLib.Wcf.Server.LanviviaManikinService.sGet().LockOtherClientsOut();
		if (TryEnterCriticalSection(*(int*)a) == 0)
		{
			NetRpcLib.Wcf.Server.LanviviaManikinService.sGet().RemoveLockOtherClients();
			NetDataLib.ClientWarningManager.@get().reportTrace("ThrowBusyAtStartLock " + function);
			throw new System.ServiceModel.FaultException<NetRpcLib.Wcf.InvalidStateRetryException>(new NetRpcLib.Wcf.InvalidStateRetryException("Busy starting new session"));
		}
		return a;
	}

	internal static void hll(NetRpcLib.Wcf.Server.ThrowBusyAtStartLock* a)
	{
		LeaveCriticalSection(*(int*)a);
		NetRpcLib.Wcf.Server.LanviviaManikinService.sGet().RemoveLockOtherClients();
	}

	/// <summary>
	/// Same as hlk, but the fault carries the forget exception, so callers can tell the two
	/// outcomes apart.
	/// </summary>
	internal static NetRpcLib.Wcf.Server.ThrowIgnoreAtStartLock* hlm(NetRpcLib.Wcf.Server.ThrowIgnoreAtStartLock* a, string function)
	{
		*(int*)a = (int)nzg() + 22984;
		NetRpcLib.Wcf.Server.LanviviaManikinService.sGet().LockOtherClientsOut();
		if (TryEnterCriticalSection(*(int*)a) == 0)
		{
			NetRpcLib.Wcf.Server.LanviviaManikinService.sGet().RemoveLockOtherClients();
			NetDataLib.ClientWarningManager.@get().reportTrace("ThrowIgnoreAtStartLock " + function);
			throw new System.ServiceModel.FaultException<NetRpcLib.Wcf.InvalidStateForgetException>(new NetRpcLib.Wcf.InvalidStateForgetException("Busy starting new session"));
		}
		return a;
	}

	internal static void hln(NetRpcLib.Wcf.Server.ThrowIgnoreAtStartLock* a)
	{
		LeaveCriticalSection(*(int*)a);
		NetRpcLib.Wcf.Server.LanviviaManikinService.sGet().RemoveLockOtherClients();
	}

	/// <summary>
	/// Strict less-than on the first int, as a sort needs: equal keys return false either way
	/// round.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool ascendingSortLabStruc(PatientJournalManager.LabStruc* a, PatientJournalManager.LabStruc* b)
	{
		return *(int*)a < *(int*)b;
	}

	/// <summary>
	/// The int at offset 88 is a GCHandle to the service. Its target is cast back and given lparam
	/// through doPendingEvent. wparam is not used, and 0 is returned as handled.
	/// </summary>
	internal static int hlt(g.NotifyWindow* a, uint wparam, int lparam)
	{
		IntPtr intPtr = new IntPtr(*(int*)((int)a + 88));
		GCHandle gchandle = (GCHandle)intPtr;
		((NetRpcLib.Wcf.Server.LanviviaManikinService)gchandle.Target).doPendingEvent(lparam);
		return 0;
	}

	/// <summary>
	/// Forwards the message to nym as a plain window.
	/// </summary>
	internal static int hlu(g.NotifyWindow* a, uint message, uint wParam, int lParam)
	{
		return nym((CWnd*)a, message, wParam, lParam);
	}

	/// <summary>
	/// True when nyb reports a match, that is, returns 0.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool hly(ATL.br* str1, sbyte* psz2)
	{
		return nyb(str1, psz2) == 0;
	}

	/// <summary>
	/// Element count from the begin and end words at offsets 12 and 16; the shift by 6 divides by
	/// 64 bytes per element, so a 0x80-byte span holds 2.
	/// </summary>
	internal static uint hmc(std.nv* a)
	{
		return (uint)(*(int*)((int)a + 16) - *(int*)((int)a + 12) >> 6);
	}

	internal static APunctureModel* hmj(std.aag* a)
	{
		return *(APunctureModel**)a;
	}

	internal static VenousBloodSampleModel* hmk(std.aah* isp)
	{
		return *(VenousBloodSampleModel**)isp;
	}

	internal static LumbarPunctureModel* hml(std.aaj* isp)
	{
		return *(LumbarPunctureModel**)isp;
	}

	/// <summary>
	/// Same count with 28-byte elements; hmt and hnh follow the same pattern, hnh with 120-byte
	/// elements.
	/// </summary>
	internal static uint hms(std.aba* a)
	{
		return (uint)((*(int*)((int)a + 16) - *(int*)((int)a + 12)) / 28);
	}

	internal static std.cr* hmt(std.aba* a, uint _Pos)
	{
		// _Pos must be below the element count, or the invalid-parameter handler runs. Position 2
		// yields begin+56.
		if (_Pos >= (uint)((*(int*)((int)a + 16) - *(int*)((int)a + 12)) / 28))
		{
			_invalid_parameter_noinfo();
		}
		return (std.cr*)(*(int*)((int)a + 12) + (int)(_Pos * 28U));
	}

	/// <summary>
	/// Like hae, except that a first word of 4294967292 skips the compatibility check entirely, and
	/// only the positions are compared.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool hmu(std.qv* a, std.qv* _Right)
	{
		uint container;
		int hasContainer;
		container = (uint)(*(int*)a);
		if (container != 4294967292U)
		{
			if (container == 0U)
			{
				hasContainer = 0;
			}
			else
			{
				hasContainer = 1;
			}
			if (hasContainer == 0 || ((int)container == *(int*)_Right ? 1 : 0) == 0)
			{
				_invalid_parameter_noinfo();
			}
		}
		return *(int*)((int)a + 4) != *(int*)((int)_Right + 4);
	}

	/// <summary>
	/// Same begin-iterator build as hkd, with the container word at offset 0 instead of 56. hna,
	/// hnf and hng repeat it for the end and for the other element type.
	/// </summary>
	internal static std.wf* hmz(std.abz* a, std.wf* _Result)
	{
		UnitElement* first = *(UnitElement**)((int)a + 12);
		*(int*)_Result = 0;
		if (!((uint)first <= (uint)(*(int*)((int)a + 16))))
		{
			_invalid_parameter_noinfo();
		}
		*(int*)_Result = *(int*)a;
		*(int*)((int)_Result + 4) = (int)first;
		return _Result;
	}

	internal static std.wf* hna(std.abz* a, std.wf* _Result)
	{
		UnitElement* last = *(UnitElement**)((int)a + 16);
		*(int*)_Result = 0;
		if (!((uint)(*(int*)((int)a + 12)) <= (uint)last))
		{
			_invalid_parameter_noinfo();
		}
		*(int*)_Result = *(int*)a;
		*(int*)((int)_Result + 4) = (int)last;
		return _Result;
	}

	internal static std.acg* hnf(std.ud* a, std.acg* _Result)
	{
		CMediaAction* first = *(CMediaAction**)((int)a + 12);
		*(int*)_Result = 0;
		if (!((uint)first <= (uint)(*(int*)((int)a + 16))))
		{
			_invalid_parameter_noinfo();
		}
		*(int*)_Result = *(int*)a;
		*(int*)((int)_Result + 4) = (int)first;
		return _Result;
	}

	internal static std.acg* hng(std.ud* a, std.acg* _Result)
	{
		CMediaAction* last = *(CMediaAction**)((int)a + 16);
		*(int*)_Result = 0;
		if (!((uint)(*(int*)((int)a + 12)) <= (uint)last))
		{
			_invalid_parameter_noinfo();
		}
		*(int*)_Result = *(int*)a;
		*(int*)((int)_Result + 4) = (int)last;
		return _Result;
	}

	internal static uint hnh(std.ud* a)
	{
		return (uint)((*(int*)((int)a + 16) - *(int*)((int)a + 12)) / 120);
	}
}
