/*
 * Stand-in for kernel32.dll's two clock calls, GetLocalTime and SetLocalTime, so that
 * CUfxDateTime.GetTime_Local and SetTime_Local run off Windows (built as kernel32.dll.so).
 * SetLocalTime never changes the machine's clock: it keeps, for this process only, the offset
 * between the time it is given and now, and GetLocalTime adds that offset to the local time.
 */
#include <sys/time.h>
#include <time.h>

typedef struct
{
	unsigned short wYear, wMonth, wDayOfWeek, wDay, wHour, wMinute, wSecond, wMilliseconds;
} SYSTEMTIME;

static long long sm_nOffsetMs = 0;

static long long NowMs(void)
{
	struct timeval oNow;
	gettimeofday(&oNow, 0);
	return (long long)oNow.tv_sec * 1000 + oNow.tv_usec / 1000;
}

void GetLocalTime(SYSTEMTIME *io_pTime)
{
	long long nMs = NowMs() + sm_nOffsetMs;
	time_t nSec = (time_t)(nMs / 1000);
	struct tm oTm;
	localtime_r(&nSec, &oTm);
	io_pTime->wYear = oTm.tm_year + 1900;
	io_pTime->wMonth = oTm.tm_mon + 1;
	io_pTime->wDayOfWeek = oTm.tm_wday;
	io_pTime->wDay = oTm.tm_mday;
	io_pTime->wHour = oTm.tm_hour;
	io_pTime->wMinute = oTm.tm_min;
	io_pTime->wSecond = oTm.tm_sec;
	io_pTime->wMilliseconds = nMs % 1000;
}

int SetLocalTime(const SYSTEMTIME *i_pTime)
{
	struct tm oTm = { 0 };
	oTm.tm_year = i_pTime->wYear - 1900;
	oTm.tm_mon = i_pTime->wMonth - 1;
	oTm.tm_mday = i_pTime->wDay;
	oTm.tm_hour = i_pTime->wHour;
	oTm.tm_min = i_pTime->wMinute;
	oTm.tm_sec = i_pTime->wSecond;
	oTm.tm_isdst = -1;
	time_t nSec = mktime(&oTm);
	/* mktime normalizes what is out of range (month 13, 30 February, hour 24): such a time is refused */
	if (nSec == (time_t)-1 || i_pTime->wMilliseconds > 999 || oTm.tm_year != i_pTime->wYear - 1900
		|| oTm.tm_mon != i_pTime->wMonth - 1 || oTm.tm_mday != i_pTime->wDay || oTm.tm_hour != i_pTime->wHour
		|| oTm.tm_min != i_pTime->wMinute || oTm.tm_sec != i_pTime->wSecond)
		return 0;
	sm_nOffsetMs = (long long)nSec * 1000 + i_pTime->wMilliseconds - NowMs();
	return 1;
}
