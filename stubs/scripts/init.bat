@echo off
rem Stand-in for the demo's init generator script, which is not part of this repository.
rem It prints a few progress lines, one of them to the error stream, and ends.
echo Generating the demo data...
echo Creating tenants and users
echo Stand-in script: no real data is generated 1>&2
echo Demo data generated.
