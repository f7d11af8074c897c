/* Stand-in for the two Windows user32.dll calls that the borderless windows (FormAbout,
   MainMinForm) make to start a window drag; Mono has no user32 entry points.
   Built as libuser32.so beside the program, where Mono finds it for "user32.dll".
   Plain stand-in: the calls do nothing, so the window stays where it is. */
int ReleaseCapture(void)
{
    return 1;
}

int SendMessage(void *hwnd, int msg, int wparam, int lparam)
{
    return 0;
}
