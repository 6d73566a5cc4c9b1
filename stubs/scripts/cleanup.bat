@echo off
rem Stand-in for the demo's cleanup script, which is not part of this repository.
rem It prints a few progress lines, one of them to the error stream, and ends.
echo Cleaning up the demo...
echo Removing tenants and users
echo Stand-in script: no real data is removed 1>&2
echo Demo cleaned up.
