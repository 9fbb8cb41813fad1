#!/bin/sh
# Stand-in for docommit.bat, which commits the disk write filter on the target: it only records
# that it ran, in docommit.ran beside itself.
date >> "$(dirname "$0")/docommit.ran"
