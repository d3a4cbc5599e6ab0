#!/usr/bin/env bash
# Starts MariaDB when it isn't running, then creates the database, user and tables that src/Web.config names.
set -e
cd "$(dirname "$0")"
mysqladmin ping >/dev/null 2>&1 || service mariadb start
mysql <<'SQL'
CREATE DATABASE IF NOT EXISTS Nepflixdb;
CREATE USER IF NOT EXISTS 'nepflix'@'127.0.0.1' IDENTIFIED BY 'nepflix';
GRANT ALL PRIVILEGES ON Nepflixdb.* TO 'nepflix'@'127.0.0.1';
SQL
mysql Nepflixdb < schema.sql
