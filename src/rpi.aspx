<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="rpi.aspx.cs" Inherits="Partner.RpiOrderEventPage" %>
