/*
 * Stand-in for BASS 1.6 (bass.dll), the sound library, with the calls Demo.Run makes. It opens
 * and measures the music file but plays no sound: there is no sound device here.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>

typedef struct Stream {
	uint64_t nLength;
	struct Stream *pNext;
} Stream;

static Stream *g_pStreams = NULL;

unsigned BASS_GetVersion(void)
{
	return 0x00060001;
}

int BASS_Init(int nDevice, unsigned nFrequency, unsigned nFlags, void *hWnd)
{
	return 1;
}

/* Only files (bMemory false): returns no handle when the file can't be opened. */
void *BASS_StreamCreateFile(int bMemory, const char *strFile, unsigned nOffset, unsigned nLength, unsigned nFlags)
{
	FILE *pFile;
	Stream *pStream;
	long nSize;

	if (bMemory || (pFile = fopen(strFile, "rb")) == NULL)
		return NULL;
	fseek(pFile, 0, SEEK_END);
	nSize = ftell(pFile);
	fclose(pFile);
	if (nSize < (long)nOffset)
		return NULL;

	pStream = malloc(sizeof(Stream));
	pStream->nLength = nLength != 0 && nLength < nSize - nOffset ? nLength : (uint64_t)(nSize - nOffset);
	pStream->pNext = g_pStreams;
	g_pStreams = pStream;
	return pStream;
}

uint64_t BASS_StreamGetLength(void *hStream)
{
	return hStream != NULL ? ((Stream *)hStream)->nLength : (uint64_t)-1;
}

int BASS_Start(void)
{
	return 1;
}

int BASS_StreamPlay(void *hStream, int bFlush, unsigned nFlags)
{
	return hStream != NULL;
}

void BASS_Free(void)
{
	while (g_pStreams != NULL) {
		Stream *pNext = g_pStreams->pNext;
		free(g_pStreams);
		g_pStreams = pNext;
	}
}
