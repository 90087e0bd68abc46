/* Stands in for the screen capture library Capture.dll. The real library checks the
   authorisation string that StartScreenCapture gets; the project holds no key, so this stand-in
   always refuses: it returns 2 and writes no file. No key is made and no setting passes it. */
#include <stdint.h>

int InitCaptureParam(int flag, uint64_t flag_value)
{
    return 0;
}

int StartScreenCapture(const uint16_t *auth, const uint16_t *default_save_path, void *callback, uint64_t notice_window, uint32_t notice_message)
{
    return 2;
}
