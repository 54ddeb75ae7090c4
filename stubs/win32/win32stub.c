/* Stand-in for the Windows DLLs the program calls (kernel32, user32, shell32, mpr).
 * Windows is not here; App.config maps each DllImport to this library with Mono's
 * <dllmap>. Only the entry points the code calls exist, each doing the plainest
 * honest thing: window calls do nothing, path calls return the path as it is, dialog
 * and device calls report that nothing was done, SHGetImageList fails.
 * Strings: under Mono on Linux, CharSet.Ansi/Auto and MarshalAs LPTStr arrive as
 * UTF-8 char*; CharSet.Unicode (GetPrivateProfileString) as UTF-16 (uint16_t). */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/statvfs.h>

typedef uint16_t wchar16;

/* Copies s into buf of cap units; returns its length, or the size needed if too small. */
static uint32_t put(char *buf, uint32_t cap, const char *s)
{
	uint32_t n = (uint32_t)strlen(s);
	if (n + 1 > cap) return n + 1;
	memcpy(buf, s, n + 1);
	return n;
}

/* ---- kernel32 ---- */

uint32_t GetWindowsDirectory(char *buf, uint32_t size)
{
	const char *home = getenv("HOME");
	return put(buf, size, home && *home ? home : "/");
}

int64_t GetVolumeInformation(const char *root, char *label, uint32_t labelCap,
	uint32_t *serial, uint32_t *maxName, uint32_t *flags, char *fsName, uint32_t fsCap)
{
	char path[4096];
	struct statvfs st;
	size_t n;
	snprintf(path, sizeof path, "%s", root ? root : "/");
	n = strlen(path);
	while (n > 1 && path[n - 1] == '\\') path[--n] = 0; /* "X:\" style suffix */
	if (statvfs(path, &st) != 0 && statvfs("/", &st) != 0) return 0;
	if (serial) *serial = (uint32_t)st.f_fsid;
	if (maxName) *maxName = (uint32_t)st.f_namemax;
	if (flags) *flags = 0;
	if (label && labelCap) put(label, labelCap, "");
	if (fsName && fsCap) put(fsName, fsCap, "unix");
	return 1;
}

int GetShortPathName(const char *path, char *out, int cap)
{
	return (int)put(out, (uint32_t)cap, path);
}

int GetLongPathName(const char *path, char *out, int cap)
{
	return (int)put(out, (uint32_t)cap, path);
}

void *LoadLibrary(const char *path) { return NULL; } /* no Windows module loads here */
int FreeLibrary(void *module) { return 0; }

void *CreateFile(const char *name, uint32_t access, uint32_t share, void *sa,
	uint32_t disposition, uint32_t attrs, void *templ)
{
	return (void *)(intptr_t)-1; /* INVALID_HANDLE_VALUE: no such device */
}

int CloseHandle(void *h) { return 0; }

int DeviceIoControl(void *dev, uint32_t code, void *in, uint32_t inSize, void *out,
	uint32_t outSize, uint32_t *returned, void *overlapped)
{
	if (returned) *returned = 0;
	return 0;
}

/* GetPrivateProfileString: reads [section] key=value from the ini file (UTF-8, or
 * UTF-16LE with a byte-order mark); names compare case-insensitively (ASCII). */
static wchar16 lower(wchar16 c) { return c >= 'A' && c <= 'Z' ? c + 32 : c; }
static int isblank16(wchar16 c) { return c == ' ' || c == '\t' || c == '\r'; }
static size_t len16(const wchar16 *s) { size_t n = 0; while (s && s[n]) n++; return n; }

static int same(const wchar16 *a, size_t an, const wchar16 *b)
{
	size_t i;
	if (an != len16(b)) return 0;
	for (i = 0; i < an; i++) if (lower(a[i]) != lower(b[i])) return 0;
	return 1;
}

static void trim(const wchar16 **s, size_t *n)
{
	while (*n && isblank16(**s)) { (*s)++; (*n)--; }
	while (*n && isblank16((*s)[*n - 1])) (*n)--;
}

/* Reads the file into UTF-16 units; returns the count, or -1. */
static long load16(const char *file, wchar16 **out)
{
	FILE *f = fopen(file, "rb");
	unsigned char *b;
	long n, i = 0, k = 0;
	if (!f) return -1;
	fseek(f, 0, SEEK_END); n = ftell(f); fseek(f, 0, SEEK_SET);
	b = malloc(n + 1); *out = malloc((n + 1) * sizeof(wchar16));
	n = (long)fread(b, 1, n, f); fclose(f);
	if (n >= 2 && b[0] == 0xFF && b[1] == 0xFE) {
		for (i = 2; i + 1 < n; i += 2) (*out)[k++] = b[i] | (b[i + 1] << 8);
	} else {
		if (n >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF) i = 3;
		while (i < n) {
			uint32_t c = b[i++];
			int more = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
			if (more) c &= 0x3F >> more;
			while (more-- && i < n) c = (c << 6) | (b[i++] & 0x3F);
			if (c >= 0x10000) { c -= 0x10000; (*out)[k++] = 0xD800 | (c >> 10); c = 0xDC00 | (c & 0x3FF); }
			(*out)[k++] = (wchar16)c;
		}
	}
	free(b);
	return k;
}

static void utf8(const wchar16 *s, char *out, size_t cap)
{
	size_t k = 0;
	for (; *s && k + 4 < cap; s++) {
		uint32_t c = *s;
		if (c >= 0xD800 && c < 0xDC00 && s[1] >= 0xDC00 && s[1] < 0xE000) { c = 0x10000 + ((c - 0xD800) << 10) + (s[1] - 0xDC00); s++; }
		if (c < 0x80) out[k++] = (char)c;
		else if (c < 0x800) { out[k++] = 0xC0 | (c >> 6); out[k++] = 0x80 | (c & 0x3F); }
		else if (c < 0x10000) { out[k++] = 0xE0 | (c >> 12); out[k++] = 0x80 | ((c >> 6) & 0x3F); out[k++] = 0x80 | (c & 0x3F); }
		else { out[k++] = 0xF0 | (c >> 18); out[k++] = 0x80 | ((c >> 12) & 0x3F); out[k++] = 0x80 | ((c >> 6) & 0x3F); out[k++] = 0x80 | (c & 0x3F); }
	}
	out[k] = 0;
}

uint32_t GetPrivateProfileString(const wchar16 *section, const wchar16 *key,
	const wchar16 *def, wchar16 *out, uint32_t size, const wchar16 *file)
{
	static const wchar16 empty[1] = { 0 };
	const wchar16 *val = def ? def : empty;
	size_t vn = len16(val);
	wchar16 *text = NULL;
	char path[4096];
	long n = -1, i = 0;
	int inSection = 0;
	if (size == 0) return 0;
	if (file && section && key) { utf8(file, path, sizeof path); n = load16(path, &text); }
	while (i < n) {
		const wchar16 *ln = text + i;
		size_t m = 0, eq;
		while (i + (long)m < n && ln[m] != '\n') m++;
		i += (long)m + 1;
		trim(&ln, &m);
		if (m && ln[0] == '[') {
			size_t e = 1;
			while (e < m && ln[e] != ']') e++;
			const wchar16 *s = ln + 1; size_t sn = e - 1;
			trim(&s, &sn);
			inSection = same(s, sn, section);
			continue;
		}
		if (!inSection || !m || ln[0] == ';') continue;
		for (eq = 0; eq < m && ln[eq] != '='; eq++) ;
		if (eq == m) continue;
		const wchar16 *k = ln; size_t kn = eq;
		trim(&k, &kn);
		if (!same(k, kn, key)) continue;
		val = ln + eq + 1; vn = m - eq - 1;
		trim(&val, &vn);
		if (vn >= 2 && (val[0] == '"' || val[0] == '\'') && val[vn - 1] == val[0]) { val++; vn -= 2; }
		break;
	}
	if (val == def) while (vn && val[vn - 1] == ' ') vn--;
	if (vn > size - 1) vn = size - 1;
	memcpy(out, val, vn * sizeof(wchar16));
	out[vn] = 0;
	free(text);
	return (uint32_t)vn;
}

/* ---- user32 ---- */

typedef struct { int x, y; } POINT;

int SetWindowPos(void *h, void *after, int x, int y, int cx, int cy, uint32_t flags) { return 1; }
void *WindowFromPoint(POINT p) { return NULL; }          /* no native window is known here */
void *GetForegroundWindow(void) { return NULL; }
void *SetClipboardViewer(void *h) { return NULL; }        /* no next viewer in the chain */
int ChangeClipboardChain(void *h, void *next) { return 0; }
intptr_t SendMessage(void *h, int msg, intptr_t w, intptr_t l) { return 0; }
int EnableWindow(void *h, int enable) { return 0; }
int ShowWindow(void *h, int cmd) { return 0; }
int DestroyIcon(void *icon) { return 1; }
int SystemParametersInfo(int action, int param, const char *value, int winIni) { return 0; }

int LoadString(void *module, int id, char *buf, int max)
{
	if (buf && max > 0) buf[0] = 0;
	return 0;
}

/* ---- mpr: the connect/disconnect dialogs, cancelled (-1) ---- */

int WNetConnectionDialog(void *h, int type) { return -1; }
int WNetDisconnectDialog(void *h, int type) { return -1; }

/* ---- shell32 ---- */

int ExtractIconEx(const char *file, int index, void **large, void **small, int n) { return 0; }

/* Ordinal #727; E_NOTIMPL leaves the image list null, so icons are blank. */
int SHGetImageList(int list, void *riid, void **ppv)
{
	if (ppv) *ppv = NULL;
	return (int)0x80004001;
}
