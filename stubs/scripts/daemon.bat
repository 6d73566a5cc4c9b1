@echo off
rem Stand-in for the demo's daemon script, which is not part of this repository.
rem It prints a line every few seconds until it is stopped.
:loop
echo Demo daemon is running (%TIME%)
ping -n 4 localhost >nul
goto loop
